/*
 * Runs the main menu: the sound toggle stored under the PlayerPrefs key SoundOn, scene loading,
 * sharing and the quit dialog. The Play button hides the banner and waits 0.4 seconds for its
 * animation. LoadLevelFunction then starts an asynchronous load of scene 1, and Update watches
 * that load through syncObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour {

	public GameObject quitconfirmation;
	public GameObject PanelMainMenu;
	
	public Image LoadingImage;
	AsyncOperation syncObj;
	
	public GameObject SoundOffButtonObj;
	public GameObject SoundOnButtonObj;
	
	public static bool InterstitialAds = true;
	
	/// <summary>
	/// Set to 1 in Start and cleared once a stored "False" has been applied, so Update replays the
	/// sound-off animations only once per menu load.
	/// </summary>
	int num;
	
	// Use this for initialization
	void Start () {
	
	syncObj = null;	
		num=1;
		
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if((PlayerPrefs.GetString("SoundOn")== "False") && num==1)
		{
			num=0;
		
		AudioListener.pause=true;
		SoundOnButtonObj.animation.Play("PlayButtonAnim");
		SoundOffButtonObj.animation.Play("SoundOffButtonAnim");
		
		}
	
		if(syncObj!=null)
		{
			if(syncObj.isDone)
			{
				syncObj = null;
			}
			else
			{
				
				// While the load runs, the loading image is enlarged every frame; nothing here
				// shrinks it back.
				LoadingImage.transform.localScale = new Vector2(1.6f, 1.34f);
				
			}	
		}
		
		if(Input.GetKey("escape"))
		{
		quitconfirmation.SetActive(true);
		}
	
	}
	
	public void PlayButton()
	{
		
		AdsManager.SharedObject().HideBanner();
		
		animation.Play("PlayButtonAnim");
		Invoke("LoadLevelFunction",0.4f);
	}
	
	/// <summary>
	/// Turns sound off and stores "False", which later scenes read back.
	/// </summary>
	public void SoundOnButton()
	{
		PlayerPrefs.SetString("SoundOn","False");
		
		AudioListener.pause=true;
		SoundOnButtonObj.animation.Play("PlayButtonAnim");
		SoundOffButtonObj.animation.Play("SoundOffButtonAnim");
	}
	
	
	public void SoundOffButton()
	{
		PlayerPrefs.SetString("SoundOn","True");
		AudioListener.pause=false;
		SoundOffButtonObj.animation.Play("SoundOffAgainAnim");
		SoundOnButtonObj.animation.Play("SoundOnAgainAnim");
	}
	
	public void MoreButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
	
	public void ShareButtonClicked()
	{
		SocialNetworks.ShareURL("Sniper Military Attack","https://play.google.com/store/apps/details?id=com.examplestudio.sniper.military.commando");
	}
	
	void LoadLevelFunction()
	{
		// The time scale is reset to 1, since PauseScript sets it to 0 while paused.
		Time.timeScale=1;
		
		audio.Play();
		syncObj =Application.LoadLevelAsync(1);	
		
	}
	
	public void Restart()
	{
		Time.timeScale=1;
		audio.Play();
		
		Application.LoadLevel(1);
	}
	
	public void GotoMainMenu()
	{	Time.timeScale=1;
		audio.Play();
		
		Application.LoadLevel(0);
	}
	
	public void quitYes()
	{
		audio.Play();
		Application.Quit();
	
	}
	
	public void QuitNo()
	{
		audio.Play();
		quitconfirmation.SetActive(false);
		PanelMainMenu.SetActive(true);
	
	}
}
