// The host's part: builds the menu (level 0) and the game (level 1) in code from the game's classes, as the engine
// would load them, with blank textures and sounds that only have names.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Prefixes of the six Hit_Body fields named FirstJeepAI to SixthJeepAI, which Game fills by
	/// reflection; if a name has no matching field, GetField returns null and SetValue throws.
	/// </summary>
	static readonly string[] Ordinals = { "First", "Second", "Third", "Fourth", "Fifth", "Sixth" };

	/// <summary>
	/// The builders must be registered before Load, which calls the one for the level. The time
	/// scale is set to 1 here because Load does not reset it.
	/// </summary>
	public static void Start()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Game;
		Time.timeScale = 1;
		Engine.Load(0);
	}

	static void Menu()
	{
		GameObject panel = new GameObject("PanelMainMenu");
		GameObject quit = new GameObject("QuitConfirmation");
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		CameraScript cameraScript = camera.AddComponent<CameraScript>();
		// The camera script and the menu script get the same panel and quit objects, so either can
		// switch them.
		cameraScript.quitconfirmation = quit;
		cameraScript.panelMainMenu = panel;
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Animation>();
		canvas.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		MenuScript menu = canvas.AddComponent<MenuScript>();
		menu.quitconfirmation = quit;
		menu.PanelMainMenu = panel;
		menu.LoadingImage = new GameObject("LoadingImage").AddComponent<Image>();
		// The sound buttons are children of the panel, so they are inactive while it is.
		menu.SoundOnButtonObj = Button("SoundOnButton", panel);
		menu.SoundOffButtonObj = Button("SoundOffButton", panel);
	}

	/// <summary>
	/// Runs inside Load after the old scene is dropped, so every object made here joins the new
	/// scene. Objects passed to Engine.Prefab leave it again, with their children.
	/// </summary>
	static void Game()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		GameObject playerCamera = Child("PlayerCamera", player);
		playerCamera.AddComponent<Camera>();
		GameObject actionCamera = new GameObject("AS_ActionCamera");
		// Off until an action shot starts; AS_ActionCamera.ActionBullet turns it on.
		actionCamera.AddComponent<Camera>().enabled = false;
		actionCamera.AddComponent<AP_BulletFollowPreset>().ActionCam = actionCamera.AddComponent<AS_ActionCamera>();
		GameObject pause = new GameObject("GamePauseObj");
		GameObject gameOver = new GameObject("GameOverObj") { tag = "GameOver" };
		GameObject pauseButton = new GameObject("PauseButton");
		pauseButton.AddComponent<Image>();

		PlayerHealthScript health = player.AddComponent<PlayerHealthScript>();
		health.pauseButton = pauseButton;
		health.thisCamera = playerCamera;
		// Each public Texture field gets a blank texture named after the field. When the script
		// draws it, GUI.DrawTexture records that name in Engine.draws, and Show prints it.
		foreach (FieldInfo field in typeof(PlayerHealthScript).GetFields())
			if (field.FieldType == typeof(Texture))
				field.SetValue(health, new Texture { name = field.Name });
		player.AddComponent<AudioSource>().clip = new AudioClip { name = "hurt" };
		// Radius 1 here against the bullet's default of 0.5, so the two touch once their centres
		// come within 1.5.
		player.AddComponent<SphereCollider>().radius = 1;

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<AudioSource>();
		PauseScript pauseScript = canvas.AddComponent<PauseScript>();
		pauseScript.pauseButton1 = pauseButton;
		pauseScript.resumeButton = Button("ResumeButton", pause);
		pauseScript.gamePauseRestartButton = Button("RestartButton", pause);
		pauseScript.mainMenuButton = Button("MainMenuButton", pause);
		pauseScript.gameOverRestartButton = Button("GameOverRestartButton", gameOver);
		pauseScript.gameOverMainMenuButton = Button("GameOverMainMenuButton", gameOver);
		pauseScript.ButtonClick = new AudioClip { name = "ButtonClick" };
		pauseScript.LoadingImage1 = new GameObject("LoadingImage").AddComponent<Image>();

		GameObject bullet = new GameObject("EnemyBullet") { tag = "EnemyBullet" };
		bullet.AddComponent<MoveBullet>();
		bullet.AddComponent<SphereCollider>();
		// Stored under the path the game passes to Resources.Load. The dead body below is not
		// stored there; it is reached only through Status.deadBodies.
		Engine.resources["prefabs/EnemyBullet"] = Engine.Prefab(bullet);
		Engine.resources["prefabs/MuzzleFlash"] = Engine.Prefab(new GameObject("MuzzleFlash"));
		GameObject deadBody = new GameObject("DeadBody");
		deadBody.AddComponent<AS_RagdollReplace>();
		Engine.Prefab(deadBody);
		AudioClip[] hitSounds = { new AudioClip { name = "hit" } };

		// One set of six, shared by every jeep's Hit_Body.
		GameObject[] jeepAIs = new GameObject[6];
		for (int i = 0; i < 6; i++)
			jeepAIs[i] = new GameObject("JeepAI" + (i + 1));
		for (int i = 1; i <= 6; i++)
		{
			GameObject enemy = new GameObject("Enemy" + i) { tag = "Enemy" + i };
			enemy.AddComponent<Animation>();
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<Status>().deadBodies = new[] { deadBody };
			enemy.AddComponent<Enemy3Script>().shotSpawn = Child("ShotSpawn", enemy);
			Child("Head", enemy).AddComponent<Hit_Head>().Sounds = hitSounds;
			// The enemy leaves the scene as a prefab, and the jeep's Hit_Body holds the only
			// reference to it.
			Engine.Prefab(enemy);

			GameObject post = new GameObject("EnemyPosition" + i) { tag = "EnemyPosition" + i };
			// Posts and jeeps are spaced 10 apart on x: i = 1 gives x = -25 and i = 6 gives x =
			// 25. Posts stand at z = 50 and jeeps 10 further back at z = 60.
			post.transform.position = new Vector3(i * 10 - 35, 0, 50);
			GameObject jeep = new GameObject("Jeep" + i) { tag = "Jeep" + i };
			jeep.transform.position = new Vector3(i * 10 - 35, 0, 60);
			Hit_Body hitBody = jeep.AddComponent<Hit_Body>();
			hitBody.Sounds = hitSounds;
			typeof(Hit_Body).GetField("Enemy" + i).SetValue(hitBody, enemy);
			for (int k = 0; k < 6; k++)
				typeof(Hit_Body).GetField(Ordinals[k] + "JeepAI").SetValue(hitBody, jeepAIs[k]);
		}

		GameObject water = new GameObject("Water");
		water.AddComponent<PlanarReflection>();
		water.AddComponent<WaterBase>();
		Child("WaterTile", water).AddComponent<WaterTile>();
	}

	/// <summary>
	/// The parent setter keeps the world position, and a new object starts at the origin, so the
	/// child stays at the origin wherever the parent is.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Button(string name, GameObject panel)
	{
		// A child of the panel, so GameObject.Find sees it only while the panel is active.
		GameObject button = Child(name, panel);
		button.AddComponent<Animation>();
		return button;
	}
}
