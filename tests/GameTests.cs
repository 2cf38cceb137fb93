/*
 * Drives the game level through typed command lines and single frames, then checks objects, time
 * scale, ads, health, score and draw calls. Each test gets a fresh game from the constructor:
 * Scenes.Start opens the menu, the stored sound setting is set to on, and the "Restart" line loads
 * level 1, as the menu navigation test shows. Only after that is the action camera looked up.
 * Helpers test whether a named object is active, count scene objects by name, and hit a jeep's
 * body with a new bullet, which starts the enemies moving.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Play in the example's game scene.
public class GameTests {
	/// <summary>
	/// Taken from the loaded game level, so it can only be found after the constructor's restart.
	/// </summary>
	readonly AS_ActionCamera actionCamera;
	readonly AdsManager ads = AdsManager.SharedObject();

	public GameTests()
	{
		Scenes.Start();
		// A stored "False" mutes the game level, as the menu sound test shows, so the audio checks
		// below need sound switched on first.
		PlayerPrefs.SetString("SoundOn", "True");
		Program.Line("Restart");
		actionCamera = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
	}

	/// <summary>
	/// Unity's bool conversion makes a missing object false.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name);

	/// <summary>
	/// Matches exact names over the whole scene, so duplicates are counted. The enemy tests rely on
	/// this to see a bullet or enemy appear only once.
	/// </summary>
	static int Count(string name) => Engine.scene.FindAll(g => g.name == name).Count;

	static void HitJeep(string name)
	{
		// Uses a default hit and a new bullet with its default damage. The tests use only the
		// hit's side effects: enemies come out and begin firing.
		GameObject.Find(name).GetComponent<Hit_Body>().OnHit(new RaycastHit(), new GameObject("Bullet").AddComponent<AS_Bullet>());
	}

	[Fact]
	public void PauseStopsTimeWithAdsAndResumeBringsThePlayerBack()
	{
		Program.Line("escape");
		Assert.True(ads.bannerShown && ads.interstitialShown);
		Assert.True(Shown("GamePauseObj"));
		Assert.False(Shown("Player") || Shown("PauseButton"));
		// Pausing also shows both ads and hides the player and the pause button.
		Assert.Equal(0, Time.timeScale);

		Program.Line("ResumeButton");
		Assert.False(ads.bannerShown || ads.interstitialShown);
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameObject.Find("ResumeButton").animation.IsPlaying("GamePauseResumeButtonAnim"));
		// The pause panel stays while the resume animation plays. It is still shown at 0.75 s and
		// gone by 0.85 s.
		Program.Line("wait 0.75");
		Assert.True(Shown("GamePauseObj"));
		Program.Line("wait 0.1");
		Assert.False(Shown("GamePauseObj"));
		Assert.True(Shown("Player") && Shown("PauseButton"));

		// While the action camera runs, the pause button is hidden. It returns after a second.
		actionCamera.ActionBullet(1);
		Program.Run(1);
		Assert.False(Shown("PauseButton"));
		Program.Line("wait 1");
		Assert.True(Shown("PauseButton"));
	}

	[Theory]
	[InlineData("Restart", "RestartButton", 1)]
	[InlineData("GotoMainMenu", "MainMenuButton", 0)]
	[InlineData("GameOverRestart", "GameOverRestartButton", 1)]
	[InlineData("GameOverMainMenuButton", "GameOverMainMenuButton", 0)]
	public void PauseAndGameOverButtonsLoadTheirLevelAfterTheAnimation(string handler, string button, int level)
	{
		// The game-over buttons need a game over first: keys a and b each take fifty, so health
		// goes from 100 to 50 to 0. The pause buttons only need escape, and "wait 0" pairs with
		// that.
		Program.Line(handler.StartsWith("GameOver") ? "a" : "escape");
		Program.Line(handler.StartsWith("GameOver") ? "b" : "wait 0");
		Image loading = GameObject.Find("LoadingImage").GetComponent<Image>();
		Program.Line(handler);
		// The animation follows the handler name. For example, "GotoMainMenu" has no "Restart", so
		// its button is expected to play "GameOverMenuButtonAnim", like the game-over menu button.
		Assert.True(GameObject.Find(button).animation.IsPlaying(handler.Contains("Restart") ? "GameOverRestartButtonAnim" : "GameOverMenuButtonAnim"));
		Program.Line("wait 0.4");
		// The loading image is up by 0.4 s. By 0.5 s the level has loaded and the image compares
		// false as a destroyed object.
		Assert.True(loading);
		Program.Line("wait 0.1");
		Assert.False(loading);
		Assert.Equal(level, Application.loadedLevel);
		// The scale is read from the destroyed image. It shows the size set before loading.
		Assert.Equal(new Vector3(1.35f, 0.49f, 0), loading.transform.localScale);
	}

	[Fact]
	public void EnemyBulletHurtsThePlayerAndKeysTakeFifty()
	{
		HitJeep("Jeep1");
		// Waits up to 1000 frames for the first enemy shot to land, so a missing shot fails the
		// test rather than looping forever.
		for (int i = 0; i < 1000 && PlayerHealthScript.currentHealth == 100; i++)
			Program.Run(1);
		Assert.Equal(90, PlayerHealthScript.currentHealth);
		Assert.True(GameObject.Find("Player").GetComponent<AudioSource>().isPlaying);
		// The exact draws and their order: blood overlay, health bar, score. The blood is gone
		// after 1.1 s.
		Assert.Equal(new[] { "bloodTexture", "healthbarTexture1", "SCORE : 0" }, Engine.draws);
		Program.Line("wait 1.1");
		Assert.DoesNotContain("bloodTexture", Engine.draws);

		// Key a takes fifty: 90 becomes 40, and the bar changes texture. Key b then takes health
		// below zero, to -10, with no floor.
		Program.Line("a");
		Assert.Equal(40, PlayerHealthScript.currentHealth);
		Assert.Contains("healthbarTexture6", Engine.draws);
		Program.Line("b");
		Assert.Equal(-10, PlayerHealthScript.currentHealth);
	}

	[Fact]
	public void GameOverAtNoHealthOnceTheActionCameraIsOff()
	{
		GameObject pauseButton = GameObject.Find("PauseButton");
		// Two presses of a take health from 100 to 0. Game over waits until the half-second action
		// shot ends.
		actionCamera.ActionBullet(0.5f);
		Program.Line("a");
		Program.Line("a");
		Assert.False(Shown("GameOverObj"));
		Program.Line("wait 0.5");
		Assert.True(Shown("GameOverObj"));
		Assert.False(Shown("Player") || Shown("PlayerCamera") || Shown("PauseButton"));
		Assert.True(ads.bannerShown && ads.interstitialShown);
		// The button was found before the game over because Find misses it once it is hidden.
		Assert.False(pauseButton.GetComponent<Image>().enabled);
	}

	[Fact]
	public void ScoreCountsTheEnemiesKilled()
	{
		HitJeep("Jeep1");
		Program.Line("wait 1.1");
		AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
		// A 40-damage head shot kills. One frame later the score reads one and a dead body has
		// taken the enemy's place.
		bullet.Damage = 40;
		GameObject.Find("Head").GetComponent<Hit_Head>().OnHit(new RaycastHit(), bullet);
		Program.Run(1);
		Assert.Contains("SCORE : 1", Engine.draws);
		Assert.True(Shown("DeadBody"));
	}

	[Fact]
	public void EnemyRunsToItsPostTurnsAndFiresEveryTwelveSecondsWithOneMuzzleFlash()
	{
		HitJeep("Jeep1");
		Hit_Body.Enemy2Alive = Hit_Body.Enemy3Alive = Hit_Body.Enemy4Alive = Hit_Body.Enemy5Alive = Hit_Body.Enemy6Alive = true;
		Program.Line("wait 4");
		GameObject enemy = GameObject.Find("Enemy1");
		// After four seconds the enemy is within one unit of its post.
		Assert.True(Vector3.Distance(enemy.transform.position, GameObject.Find("EnemyPosition1").transform.position) < 1);
		Program.Line("wait 11.5");
		Assert.Equal(0, Count("EnemyBullet"));
		// Assumes the player is at the origin, so the direction is minus the position, scaled to
		// unit length. For example, (3, 0, 4) gives (-0.6, 0, -0.8).
		Vector3 toPlayer = enemy.transform.position * (-1 / enemy.transform.position.magnitude);
		Assert.True(Vector3.Distance(toPlayer, enemy.transform.forward) < 0.001f);
		Program.Line("wait 0.5");
		// The first shot comes between 15.5 s and 16 s after the jeep hit.
		Assert.Equal(1, Count("EnemyBullet"));
		Assert.Same(enemy.transform, GameObject.Find("MuzzleFlash").transform.parent);
		Program.Line("wait 12");
		Assert.True(enemy.animation.IsPlaying("ShotRifle1"));
		// Twelve seconds on, the second shot still leaves only one muzzle flash on the enemy. The
		// nearby bullet shows a new shot.
		Assert.Single(Engine.scene.FindAll(g => g.name == "MuzzleFlash" && g.transform.parent == enemy.transform));
		Assert.True(Vector3.Distance(GameObject.Find("EnemyBullet").transform.position, enemy.transform.position) < 25);
	}

	[Fact]
	public void JeepHitSendsOutEachEnemyAfterItsDelayOnceAndStopsTheJeepAIs()
	{
		// Entry i-1 is the release second for Enemy i. For example, Enemy4 appears from second 7.
		int[] delays = { 1, 3, 5, 7, 5, 8 };
		HitJeep("Jeep3");
		for (int i = 1; i <= 6; i++)
			Assert.False(Shown("JeepAI" + i));
		// The half-second offset puts each check at 1.5, 2.5 … 9.5 s, between release times. A
		// count of exactly one checks that each enemy is sent out once.
		Program.Line("wait 0.5");
		for (int second = 1; second <= 9; second++)
		{
			Program.Line("wait 1");
			for (int i = 1; i <= 6; i++)
				Assert.Equal(delays[i - 1] <= second ? 1 : 0, Count("Enemy" + i));
		}
	}

	[Fact]
	public void BulletFollowCameraFollowsFramesAndSlowsTheShot()
	{
		AP_BulletFollowPreset preset = actionCamera.GetComponent<AP_BulletFollowPreset>();
		Camera camera = actionCamera.GetComponent<Camera>();
		AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
		AS_BulletHiter target = GameObject.Find("Jeep1").GetComponent<Hit_Body>();
		preset.Shoot(bullet.gameObject);
		// Shoot puts the camera one unit behind the bullet. After the bullet moves to z = 5 and
		// one frame runs, the camera follows to z = 4.
		Assert.Equal(new Vector3(0, 0, -1), actionCamera.transform.position);
		bullet.transform.position = new Vector3(0, 0, 5);
		Program.Run(1);
		Assert.Equal(new Vector3(0, 0, 4), actionCamera.transform.position);

		// Each event sets its own slow-down: first detection 0.1, target detection 0.01, hit 0.05.
		// The hit also turns the camera toward the target and stops following.
		preset.FirstDetected(bullet, target, new Vector3());
		Assert.Equal(new Vector3(1, 0, 3), actionCamera.transform.position);
		Assert.True(camera.enabled && actionCamera.InAction && actionCamera.Detected);
		Assert.Equal(0.1f, Time.timeScale);
		preset.TargetDetected(bullet, target, new Vector3());
		Program.Run(1);
		Assert.Equal(0.01f, Time.timeScale);

		preset.TargetHited(bullet, target, new Vector3());
		Program.Run(1);
		Assert.Equal(0.05f, Time.timeScale);
		Assert.True(actionCamera.HitTarget && !actionCamera.Follow);
		Vector3 toTarget = target.transform.position - actionCamera.transform.position;
		Assert.True(Vector3.Distance(toTarget * (1 / toTarget.magnitude), actionCamera.transform.forward) < 0.001f);
		// Time is back to normal after 1.5 s. The camera turns off after another 1.5 s.
		Program.Line("wait 1.5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(camera.enabled);
		Program.Line("wait 1.5");
		Assert.False(camera.enabled || actionCamera.InAction);

		// With no action camera set, Shoot and TargetHited must run without throwing.
		preset.ActionCam = null;
		preset.Shoot(bullet.gameObject);
		preset.TargetHited(bullet, target, new Vector3());
	}
}
