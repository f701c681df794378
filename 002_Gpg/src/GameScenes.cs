using UnityEngine;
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
		Add<StatisticManager>("StatisticManager");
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
