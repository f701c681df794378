using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine with its own empty PlayerPrefs file; the log is kept for the test to read.</summary>
static class Fresh
{
	public static StringWriter Log;

	public static void Engine()
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Log = new StringWriter();
		UnityEngine.Engine.Log = Log;
		UnityEngine.Engine.Reset();
		// The game's statics start afresh, as in a new process.
		GameServer.firstLevelDistance = 3072;
		AnimationComponent.IsShow_1 = AnimationComponent.IsShow_2 = AnimationComponent.IsShow_3 = false;
		AnimationComponent.IsShow_4 = AnimationComponent.IsShow_5 = false;
		AnimationComponent.isOpen = true;
		iGUICode_scene.isOpenDY = iGUICode_scene.isOver = false;
		iGUICode_scene.isimage11_Click = true;
		FrameworkUtilitiesManager.isPaused = false;
		iGUICode_MainMenuScene.backgound = 0;
	}

	public static T Component<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
}

/// <summary>The player's way through the game, as the host drives it.</summary>
static class Play
{
	public static bool Click(string name)
	{
		return iGUI.iGUIElement.Click(name);
	}

	public static iGUICode_MainMenuScene ToMenu()
	{
		GameScenes.Start();
		Engine.RunSeconds(20);
		Assert.Equal(1, Application.loadedLevel);
		return iGUICode_MainMenuScene.getInstance();
	}

	/// <summary>From the menu into the game scene by the given menu button, with the start tutorial closed.</summary>
	public static iGUICode_scene ToGame(string button = "MMStoryButton")
	{
		ToMenu();
		Click(button);
		Engine.RunSeconds(3);
		Assert.True(Application.loadedLevel >= 2);
		Click("TetorialCloseButton");
		Engine.RunSeconds(1);
		return iGUICode_scene.getInstance();
	}

	public static NinjaController Ninja
	{
		get { return GameObject.FindGameObjectWithTag("NinjaController").GetComponent<NinjaController>(); }
	}

	/// <summary>Puts an enemy's body on the ninja.</summary>
	public static void OnTheNinja(GameObject enemyObject)
	{
		enemyObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		enemyObject.GetComponent<FCube>().ReEnable();
	}

	/// <summary>Runs the game, closing each tutorial and first-sight hint as it comes up, until the run ends or time is out.</summary>
	public static void Fly(float seconds)
	{
		Run(seconds, true);
	}

	public static void Run(float seconds, bool untilTheEnd = false)
	{
		iGUICode_scene scene = iGUICode_scene.getInstance();
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end && !(untilTheEnd && (scene.window1.enabled || scene.GameEndContainer.enabled)))
		{
			Engine.Frame();
			if (scene.TetorialContainers.enabled) Click("TetorialCloseButton");
			if (scene.window2.enabled) Click("button77");
			if (scene.window3.enabled || scene.window3_1.enabled || scene.window3_2.enabled || scene.window3_3.enabled) Click("StartGameButton2");
		}
	}
}
