/*
 * Drives the menu level and checks animations, the stored sound setting, ads, the loaded level,
 * time scale, and the quit, link and share values recorded by the engine and SocialNetworks. The
 * constructor starts the menu afresh and runs one frame, so start-up animations and settings have
 * taken effect before each test. Commands are button names or keys given as typed lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Play in the example's menu scene on typed lines.
public class MenuTests {
	public MenuTests()
	{
		Scenes.Start();
		Program.Run(1);
	}

	/// <summary>
	/// Found on each access. Tests keep their own reference before navigating, because the canvas
	/// is destroyed once a level loads.
	/// </summary>
	static GameObject Canvas => GameObject.Find("Canvas");

	[Fact]
	public void MenuOpensWithTheCameraAnimationAndNoQuitConfirmation()
	{
		Assert.True(GameObject.Find("Main Camera").animation.IsPlaying("CameraAnim"));
		Assert.False(GameObject.Find("QuitConfirmation"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void PlayHidesTheBannerThenLoadsTheGameWithTheLoadingImage()
	{
		AdsManager.SharedObject().ShowBanner();
		GameObject canvas = Canvas;
		Image loading = GameObject.Find("LoadingImage").GetComponent<Image>();
		// Set away from 1 to show that Play restores normal time.
		Time.timeScale = 0.5f;
		Program.Line("PlayButton");
		Assert.False(AdsManager.SharedObject().bannerShown);
		Assert.True(canvas.animation.IsPlaying("PlayButtonAnim"));
		// The canvas click sound is not yet playing at 0.6 s but is playing by 0.9 s, when level 1
		// has loaded.
		Program.Line("wait 0.6");
		Assert.False(canvas.GetComponent<AudioSource>().isPlaying);
		Program.Line("wait 0.3");
		Assert.True(canvas.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new Vector3(1.6f, 1.34f, 0), loading.transform.localScale);
	}

	[Fact]
	public void SoundSettingIsStoredAndMutesTheMenuAndTheGame()
	{
		// The sound-on button switches sound off. It stores "False" and pauses the listener.
		Program.Line("SoundOnButton");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(AudioListener.pause);
		Assert.True(GameObject.Find("SoundOffButton").animation.IsPlaying("SoundOffButtonAnim"));

		// In a new menu with sound stored off, the button animation is set once at start and not
		// reapplied each frame, so "Other" keeps playing.
		Scenes.Start();
		Program.Run(1);
		GameObject soundOn = GameObject.Find("SoundOnButton");
		Assert.True(soundOn.animation.IsPlaying("PlayButtonAnim"));
		soundOn.animation.Play("Other");
		Program.Run(1);
		Assert.True(soundOn.animation.IsPlaying("Other"));

		// In the game level, a listener unpaused by hand is paused again within a frame.
		Application.LoadLevel(1);
		Program.Run(1);
		AudioListener.pause = false;
		Program.Run(1);
		Assert.True(AudioListener.pause);

		Scenes.Start();
		Program.Line("SoundOffButton");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.False(AudioListener.pause);
		Assert.True(GameObject.Find("SoundOnButton").animation.IsPlaying("SoundOnAgainAnim"));
	}

	[Fact]
	public void EscapeAsksToQuitAndNoGoesBack()
	{
		Program.Line("escape");
		Assert.False(GameObject.Find("PanelMainMenu"));
		Assert.True(GameObject.Find("QuitConfirmation"));
		Program.Line("QuitNo");
		Assert.True(GameObject.Find("PanelMainMenu"));
		Assert.False(GameObject.Find("QuitConfirmation"));
		Assert.True(Canvas.GetComponent<AudioSource>().isPlaying);
		Assert.False(Engine.quit);
		Program.Line("quitYes");
		Assert.True(Engine.quit);
		// Reset, because engine state persists across tests.
		Engine.quit = false;
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Program.Line("MoreButtonClicked");
		Assert.Equal("https://play.google.com/store/apps/developer?id=ExampleStudio", Engine.url);
	}

	[Fact]
	public void ShareSharesTheTitleAndTheStoreLink()
	{
		Program.Line("ShareButtonClicked");
		Assert.Equal("Sniper Military Attack", SocialNetworks.sharedTitle);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.examplestudio.sniper.military.commando", SocialNetworks.sharedURL);
	}

	[Theory]
	[InlineData("Restart", 1)]
	[InlineData("GotoMainMenu", 0)]
	public void NavigationLoadsItsLevelWithTheClick(string button, int level)
	{
		GameObject canvas = Canvas;
		// Time is stopped to show that navigation restores it to 1. The level loads at once, so
		// the canvas is already destroyed while its click sound reports playing.
		Time.timeScale = 0;
		Program.Line(button);
		Assert.True(canvas.GetComponent<AudioSource>().isPlaying);
		Assert.False(canvas);
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}
}
