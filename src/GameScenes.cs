using UnityEngine;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using iGUI;
using com.iGUISampleGame;

/// <summary>
/// The start: what the game's Unity scenes held. It registers the levels of the build and, for
/// each, creates the objects with their components, tags and inspector values.
/// </summary>
public static class GameScenes
{
	public const string MainMenuScene = "MainMenuScene";

	public static void Register()
	{
		Engine.RegisterLevel(0, "PreloadScene", BuildPreload);
		Engine.RegisterLevel(1, MainMenuScene, BuildMainMenu);
		Engine.RegisterLevel(Main.Game.GameMode.STORY, "GameScene", BuildGame);
		Engine.RegisterLevel(Main.Game.GameMode.ARCADE, "ServivalGameScene", BuildGame);
	}

	/// <summary>Registers the levels and loads level 0, as the player does on launch.</summary>
	public static void Start()
	{
		Register();
		Engine.Boot(0);
	}

	#region level 0
	private static void BuildPreload()
	{
		// LevelManager's Start reads the texts and the font, so their managers come first.
		Add<LocalizationManager>("LocalizationManager");
		Add<FontsManager>("FontsManager");
		LevelManager levelManager = Add<LevelManager>("LevelManager");
		levelManager.LoadScreen = Blank("LoadScreen");
		// The scene held 0 for the counters of a new game; the first launch counts itself as 1.
		StatisticManager statistics = Add<StatisticManager>("StatisticManager");
		statistics.StartsUseCount = statistics.IdealStartsCount = statistics.MeteorUseCount = statistics.StormUseCount = 0;
		statistics.JetPackUseCount = statistics.BomberDestroyCount = statistics.SamuraiDestroyCount = statistics.FatDestroyCount = 0;
		statistics.LanternDestroyCount = statistics.HelicopterDestroyCount = statistics.JumperDestroyCount = 0;
		statistics.RocketDestroyCount = statistics.ChilliDestroyCount = statistics.UmbrellaDestroyCount = 0;
		statistics.DoorDestroyCount = statistics.MaxSpeedCount = statistics.GameCompletedCount = statistics.MaxGradeCount = 0;
		Add<EffectsManager>("EffectsManager");
		Add<GUITextureManager>("GUITextureManager");
		Add<PlayerAnimationManager>("PlayerAnimationManager");
		Add<EnemyAnimationManager>("EnemyAnimationManager");

		AddCamera();

		iGUICode_PreloadScene preload = Add<iGUICode_PreloadScene>("iGUI");
		iGUIElement.CreateElements(preload);

		SwitchSpashScreens splash = Add<SwitchSpashScreens>("SplashScreens");
		splash.SplashScreens = new Texture2D[] { Blank("Splash1"), Blank("Splash2"), Blank("Splash3") };
		iGUIElement.CreateElements(splash);
	}
	#endregion

	#region level 1
	private static void BuildMainMenu()
	{
		AddCamera();
		Add<ShopScript>("ShopScript");
		Add<BaseUIController>("BaseUIController");

		iGUICode_MainMenuScene menu = Add<iGUICode_MainMenuScene>("iGUI");
		iGUIElement.CreateElements(menu);
		// The windows and containers that the menu's handlers open.
		Disable(menu.window9, menu.window1, menu.window2, menu.window4, menu.window5, menu.window6, menu.window7,
			menu.window8, menu.window1_1, menu.window1_2, menu.window1_3, menu.window1_4, menu.window1_5, menu.window1_6,
			menu.FullScreenStoryContainer, menu.ShopContainer, menu.PurchaseContainer, menu.Shop1IconConteiner,
			menu.Shop2IconConteiner, menu.Shop3IconConteiner, menu.Shop4IconConteiner, menu.Shop5IconConteiner,
			menu.Shop6IconConteiner, menu.ShopMastery1IconConteiner, menu.ShopMastery2IconConteiner,
			menu.ShopMastery4IconConteiner, menu.ShopMastery5IconConteiner, menu.ShopHeroConteiner,
			menu.ShopMasteryConteiner, menu.SettingsContainer, menu.LoadingContainer, menu.window10, menu.Container_1,
			menu.Container_2, menu.Container_3, menu.Container_4, menu.LotteryWindow, menu.window88);
	}
	#endregion

	#region levels 2 and 3
	// World units: the ground's top is at GroundY; a tile of ground and background is TileWidth
	// wide, so four of them cover the first stage of 3072.
	private const float GroundY = -10f;
	private const float TileWidth = 1024f;

	private static void BuildGame()
	{
		Camera camera = AddCamera();
		camera.orthographicSize = 8;
		camera.transform.position = new Vector3(8, 0, -10);
		camera.gameObject.AddComponent<CamFollow>();
		Add<ResolutionAdjuster>("ResolutionAdjuster");
		FWorld world = Add<FWorld>("FWorld");
		world.gravity = new Vector2(0, -20);

		GameObject igui = new GameObject("iGUI");
		igui.tag = "IGui";
		iGUICode_scene scene = igui.AddComponent<iGUICode_scene>();
		iGUIElement.CreateElements(scene);
		// The progress bar: the door at its far end moves toward the hero marker at its start.
		scene.ProgressBarBack.positionAndSize = new Rect(0.3f, 0.03f, 0.4f, 0.04f);
		scene.ProgressBarDoor.positionAndSize = new Rect(0.66f, 0.02f, 0.04f, 0.06f);
		scene.ProgressBarHero.positionAndSize = new Rect(0.3f, 0.02f, 0.04f, 0.06f);
		Disable(scene.GameEndContainer1, scene.GameEndContainer2, scene.GameOverContainer2, scene.GameOverContainer3,
			scene.window1, scene.window2, scene.window3, scene.window3_1, scene.window3_2, scene.window3_3,
			scene.window4, scene.window5, scene.window6, scene.window7, scene.window8, scene.window11, scene.window66,
			scene.power_con, scene.MainWindow, scene.PauseMenuContainer, scene.HelpMenuContainer, scene.LoadingContainer,
			scene.LoadingContainer1, scene.GameOverContainer, scene.GameEndContainer, scene.AchivementsContainer,
			scene.StoryContainer, scene.MMContainer, scene.TetorialContainers, scene.TetorialBomberContainer,
			scene.TetorialJetPackContainer, scene.TetorialLanternContainer, scene.TetorialMeteorContainer,
			scene.TetorialSamuraiContainer, scene.TetorialStartContainer, scene.TetorialStormContainer,
			scene.TetorialFatContainer, scene.TipsMasterImage, scene.image5, scene.image3_1, scene.image3_2,
			scene.image3_3, scene.image3_4, scene.image3_5);
		ThrowCounter counter = scene.ThrowContainer.gameObject.AddComponent<ThrowCounter>();
		iGUIElement.CreateElements(counter);
		counter.Duration = 1;
		counter.FontSize = 40;
		counter.DefaultScaleRatio = 0.5f;
		counter.ScaleRatio = 1;
		counter.StartOpacity = 0;
		counter.EndOpacity = 1;
		counter.Reverse = true;

		GameServer server = Add<GameServer>("GameServer");
		server.enemiesForGivenLevel = new List<int>();
		for (int i = (int)EnemyType.NormalMelee; i <= (int)EnemyType.ChilliMan; i++) {
			server.enemiesForGivenLevel.Add(i);
		}
		Add<AchivementsScript>("Achivements");

		// The power bar: the slider swings between the limits, from the centre where the power is full.
		Transform bar = Sprite("PowerBar", new Vector3(-4, 2, 0), new Vector3(5, 0.5f, 1)).transform;
		server.PowerBar = bar;
		server._minLimitPower = Child("MinLimit", bar, -2);
		server._maxLimitPower = Child("MaxLimit", bar, 2);
		server._PowerSlider = Child("PowerSlider", bar, 0);
		server._PowerSlider.gameObject.AddComponent<Renderer>();
		scene._powerBar = bar;
		scene._powerSlide = server._PowerSlider;
		server.bambooBushBack = Sprite("BambooBushBack", new Vector3(-3, GroundY + 2, 1), new Vector3(4, 4, 1)).transform;
		server.bambooBushFront = Sprite("BambooBushFront", new Vector3(2, GroundY + 2, -1), new Vector3(4, 4, 1)).transform;

		// The ninja: its body, and the player's point that the camera and the distance follow.
		GameObject ninja = Sprite("Ninja", new Vector3(0, GroundY + 1, 0), new Vector3(2, 2, 1));
		ninja.tag = "NinjaController";
		Animated(ninja, "HeroAnimation/Ninja/startLoop", 4, 4);
		FSphere body = ninja.AddComponent<FSphere>();
		body._bodyType = BodyType.Dynamic;
		body.reactToCollision = true;
		body._resituation = 0.4f;
		body._friction = 0.05f;
		body._mass = 1;
		server._ninja = ninja.AddComponent<NinjaController>();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.parent = ninja.transform;
		player.transform.localPosition = Vector3.zero;

		// Four ground and background tiles, which BGManagerServival moves ahead of the camera.
		BGManagerServival tiles = Add<BGManagerServival>("BGManager");
		tiles._firstLevelBg = new List<Transform>();
		tiles._base = new List<Transform>();
		for (int i = 0; i < 4; i++) {
			GameObject ground = new GameObject("Ground" + i);
			ground.tag = "platform";
			ground.transform.position = new Vector3(i * TileWidth, GroundY - 1, 0);
			ground.transform.localScale = new Vector3(TileWidth, 2, 1);
			ground.AddComponent<FCube>();
			tiles._base.Add(ground.transform);

			GameObject background = Sprite("Background" + i, new Vector3(i * TileWidth, 0, 10), new Vector3(TileWidth, 20, 1));
			background.AddComponent<BG>();
			// The chosen background and the survival mode turn this path into their own.
			Textured(background, "bg/backgrounds/location1/background");
			Child("Trees", background.transform, 0);
			Child("Houses", background.transform, 0);
			tiles._firstLevelBg.Add(background.transform);
		}
		tiles.bigKolobok = Sprite("BigKolobok", new Vector3(0, GroundY + 4, 1), new Vector3(8, 8, 1)).transform;
		tiles.KolobokHole = Sprite("KolobokHole", new Vector3(0, GroundY + 1, 1), new Vector3(4, 2, 1)).transform;
		tiles.KolobokAnim = Sprite("KolobokAnim", new Vector3(0, GroundY + 1, 1), new Vector3(4, 4, 1)).transform;

		new GameObject("meleeHeight").transform.position = new Vector3(0, GroundY + 2, 0);
		// Flyers keep within the ninja's reach above the ground.
		new GameObject("rangedMinHeight").transform.position = new Vector3(0, GroundY + 4, 0);
		new GameObject("rangedMaxHeight").transform.position = new Vector3(0, GroundY + 12, 0);

		// The enemies: five that respawn ahead, and the fixed ones of the guided mode.
		EnemyType[] types = { EnemyType.NormalMelee, EnemyType.BaloonFlyer, EnemyType.Warrior, EnemyType.MeleeBomber, EnemyType.FatMelee };
		scene.games = new GameObject[types.Length];
		for (int i = 0; i < types.Length; i++) {
			scene.games[i] = Enemy("Enemy" + (i + 1), types[i], 30 + 20 * i, enemy.FindEnemyGenericType(types[i]) == GenericEnemyType.Ranged);
		}
		// enemy.cs types the guided ones by name: the RocketMan and the FanMan (2 and 3) fly. The
		// MeleeBomber waits where the BouncingMan's jump comes down, so that the ninja meets each
		// enemy with a hint near the ground.
		float[] guided = { 60, 100, 140, 180, 245, 280, 320, 360 };
		scene.games2 = new GameObject[guided.Length];
		for (int i = 0; i < guided.Length; i++) {
			scene.games2[i] = Enemy("MeleeEnemy_test" + (i + 1), EnemyType.NormalMelee, guided[i], i == 1 || i == 2);
		}
	}

	private static GameObject Enemy(string name, EnemyType type, float x, bool flies)
	{
		GameObject go = Sprite(name, new Vector3(x, flies ? GroundY + 8 : GroundY + 2, 0), new Vector3(4.5f, 4.5f, 1));
		Animated(go, "Enemies/kolobok_01_walk", 2, 6);
		FCube body = go.AddComponent<FCube>();
		body._bodyType = BodyType.Kinematic;
		body._isTrigger = true;
		body.defineCustomScale = true;
		body.customScale = new Vector2(2, 3);
		go.AddComponent<enemy>()._enemyType = type;
		return go;
	}

	private static GameObject Sprite(string name, Vector3 position, Vector3 scale)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>A sprite sheet of rows x columns frames, placed in world units as given.</summary>
	private static void Animated(GameObject go, string texture, int rows, int columns)
	{
		Textured(go, texture);
		AnimationComponent animation = go.AddComponent<AnimationComponent>();
		animation.totalRows = rows;
		animation.totalColumns = columns;
		animation.totalFrames = rows * columns;
	}

	/// <summary>A texture placed in world units as given.</summary>
	private static void Textured(GameObject go, string texture)
	{
		TextureComponent sheet = go.AddComponent<TextureComponent>();
		sheet._texture = texture;
		sheet._affectObjectPositionDependingOnResolution = false;
		sheet._affectObjectScaleDependingOnResolution = false;
	}

	private static Transform Child(string name, Transform parent, float x)
	{
		Transform child = new GameObject(name).transform;
		child.parent = parent;
		child.localPosition = new Vector3(x, 0, 0);
		return child;
	}
	#endregion

	#region helpers
	private static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	private static Camera AddCamera()
	{
		Camera camera = Add<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	/// <summary>Missing art: a blank placeholder texture.</summary>
	private static Texture2D Blank(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	private static void Disable(params iGUIElement[] elements)
	{
		foreach (iGUIElement element in elements) {
			element.enabled = false;
		}
	}
	#endregion
}
