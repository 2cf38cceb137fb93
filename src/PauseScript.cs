/*
 * Runs the in-game pause and game-over buttons. Escape toggles between PauseButton and
 * ResumeButton. Pausing disables the player, shows ads and sets the time scale to 0. Resuming
 * restores time and finishes in InvokeResume 0.85 seconds later. Restart and main-menu buttons
 * load scene 1 or scene 0 asynchronously, and Update shows or hides the pause button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {
	
	public GameObject player;
	public GameObject pause;
	public GameObject mainMenuButton;
	public GameObject gamePauseRestartButton;
	public GameObject pauseButton1;
	public GameObject resumeButton;
	public GameObject gameOverMainMenuButton;
	public GameObject gameOverRestartButton;
	public AudioClip ButtonClick;
	
	public Image LoadingImage1;
	AsyncOperation syncObj1;
	
	public Transform actioncam;
	
	// Use this for initialization
	void Start () {
	
	// An object named AS_ActionCamera with a Camera must exist, because Update reads its enabled
	// flag every frame.
	actioncam = GameObject.Find ("AS_ActionCamera").transform;
	
	Screen.sleepTimeout=SleepTimeout.NeverSleep;
	player = GameObject.FindGameObjectWithTag("Player");
	
	// The pause panel must be found before it is deactivated, because GameObject.Find skips
	// inactive objects.
	pause = GameObject.Find ("GamePauseObj");
	pause.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {

	// GetKeyUp fires once per release, and the else-if keeps one release from pausing and then
	// resuming in the same frame.
	if(Input.GetKeyUp(KeyCode.Escape)&& pause.activeInHierarchy==false)
	{
		PauseButton();
		
	}
	else if(Input.GetKeyUp(KeyCode.Escape)&& pause.activeInHierarchy==true)
	{
		ResumeButton();
		
	}
	// The button is shown only while unpaused, with the action camera off and the player active.
	// Cases that no branch matches leave it as it was.
	if(pause.activeInHierarchy==false && (actioncam.GetComponent<Camera>().enabled==false) && player.activeInHierarchy==true)
	{
		pauseButton1.SetActive(true);
		
	}
	else if(pause.activeInHierarchy==false && actioncam.GetComponent<Camera>().enabled==true)
	{
		pauseButton1.SetActive(false);
	}
	else if (pause.activeInHierarchy==true && actioncam.GetComponent<Camera>().enabled==false)
	{
		pauseButton1.SetActive(false);
		
	}
	
	// Find returns only active objects, so this hides the pause button's image once the game-over
	// panel shows.
	if(GameObject.Find("GameOverObj"))
	{
		pauseButton1.GetComponent<Image>().enabled=false;
	}
	
	
	
		if(syncObj1!=null)
		{
			if(syncObj1.isDone)
			{
				syncObj1 = null;
			}
			else
			{
				
				LoadingImage1.transform.localScale = new Vector2(1.35f, 0.49f);
				
			}	
		}
	
	
	}
	
	public void PauseButton()
	{
		
		AdsManager.SharedObject().ShowBanner();
		AdsManager.SharedObject().ShowAdmobInterstitial();

		
		audio.PlayOneShot(ButtonClick, 2.0f);
		
		player.SetActive(false);
		pause.SetActive(true);
		Time.timeScale=0;
		pauseButton1.SetActive(false);
	}
	
	public void ResumeButton()
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
		
		// Time must run again before Invoke, because Invoke counts scaled time and would never
		// fire at a time scale of 0.
		Time.timeScale=1;
		audio.PlayOneShot(ButtonClick, 2.0f);
		resumeButton.animation.Play("GamePauseResumeButtonAnim");
		Invoke("InvokeResume",0.85f);
	}
	
	public void GameOverMainMenuButton()
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
		
		audio.PlayOneShot(ButtonClick, 2.0f);
		gameOverMainMenuButton.animation.Play("GameOverMenuButtonAnim");
		Invoke("InvokeMainMenu",0.5f);
	}
	
	public void Restart()
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
		audio.PlayOneShot(ButtonClick, 2.0f);
		gamePauseRestartButton.animation.Play("GameOverRestartButtonAnim");
		Time.timeScale=1;
		Invoke("InvokeRestart",0.5f);
		
	}
	
	public void GameOverRestart()
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
		audio.PlayOneShot(ButtonClick, 2.0f);
		gameOverRestartButton.animation.Play("GameOverRestartButtonAnim");
		Invoke("InvokeRestart",0.5f);
		
	}
	
	public void GotoMainMenu()
	{
		audio.PlayOneShot(ButtonClick, 2.0f);
		mainMenuButton.animation.Play("GameOverMenuButtonAnim");
		Time.timeScale=1;
		Invoke("InvokeMainMenu",0.5f);
		
	}
	
	public void InvokeResume()
	{
		pauseButton1.SetActive(true);
		Time.timeScale=1;
		pause.SetActive(false);
		player.SetActive(true);
	}
	
	public void InvokeMainMenu()
	{
		Time.timeScale=1;
		syncObj1 =Application.LoadLevelAsync(0);	
	}
	public void InvokeRestart()
	{
		
		Time.timeScale=1;
		syncObj1 =Application.LoadLevelAsync(1);	
	}
	
}
