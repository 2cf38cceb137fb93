using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	public GameObject quitconfirmation;
	public GameObject panelMainMenu;
	// Use this for initialization

	void Start () {
		// Plays the legacy Animation clip, which requires an Animation component on this object.
		animation.Play ("CameraAnim");
		quitconfirmation.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {
	// Held Escape re-runs this every frame; it only swaps the menu panel for the quit
	// confirmation.
	if (Input.GetKey (KeyCode.Escape)) {
			panelMainMenu.SetActive (false);
			quitconfirmation.SetActive (true);
			
		}
	}
}
