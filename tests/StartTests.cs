/*
 * Tests of the launch path. They cover a loader level whose managers hold back a level load, the
 * splash leading to the main menu, singletons that survive reloads, PlayerPrefs defaults on a
 * first launch versus values read back later, energy restored for time offline, and a countdown
 * timer. Most tests start with GameScenes.Start and then advance frames or seconds. Launch state
 * lives in PlayerPrefs keys such as StartsUseCount, label4 and phtime.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Level 0: the persistent managers, the held level load, first and later launches, offline energy.</summary>
public class StartTests
{
	public StartTests()
	{
		Fresh.Engine();
	}

	/// <summary>
	/// Registers level 0 with the four loading managers and an empty level 1. It boots level 0,
	/// runs one frame, and returns the LevelManager singleton.
	/// </summary>
	static LevelManager LoaderWithTextures()
	{
		Engine.RegisterLevel(0, "Loader", delegate
		{
			Fresh.Component<LocalizationManager>();
			Fresh.Component<FontsManager>();
			Fresh.Component<LevelManager>();
			Fresh.Component<GUITextureManager>();
		});
		Engine.RegisterLevel(1, "Next", delegate { });
		Engine.Boot(0);
		Engine.RunFrames(1);
		return LevelManager.Instance;
	}

	[Fact]
	public void HeldLoadActivatesOnlyOnceTheObservedManagersUnregister()
	{
		LevelManager levels = LoaderWithTextures();
		levels.LoadLevel(1);
		// The load is requested and started, yet level 0 must stay for 10 frames while the
		// important textures are still loading. Level 1 activates only after they finish.
		levels.StartLevel();
		Engine.RunFrames(10);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(GUITextureManager.Instance.IsImportantLoaded());
		Engine.RunFrames(20);
		Assert.True(GUITextureManager.Instance.IsImportantLoaded());
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SplashFadesThenTheMenuOpensWithOneOfEachManager()
	{
		GameScenes.Start();
		Engine.RunSeconds(10);
		Assert.Equal(0, Application.loadedLevel);
		Engine.RunSeconds(10);
		// The splash keeps level 0 for the first 10 seconds. By 20 seconds the menu, level 1, is
		// showing its localized labels and the energy of 10.
		Assert.Equal(1, Application.loadedLevel);
		iGUICode_MainMenuScene menu = iGUICode_MainMenuScene.getInstance();
		Assert.Equal("Story", menu.MMStoryLabel.label.text);
		Assert.Equal("Survival", menu.MMSurvivalLabel.label.text);
		Assert.Equal("Shop", menu.MMShopLabel.label.text);
		Assert.Equal("10", menu.label4.label.text);
		Application.LoadLevel(GameScenes.MainMenuScene);
		Engine.RunFrames(2);
		// After the menu scene reloads, exactly one object of each manager name may exist.
		foreach (string manager in new[] { "LevelManager", "LocalizationManager", "FontsManager", "StatisticManager", "EffectsManager", "GUITextureManager", "PlayerAnimationManager", "EnemyAnimationManager" })
			Assert.Single(Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == manager));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ReloadedSingletonKeepsTheFirstInstance()
	{
		GameScenes.Start();
		Engine.RunFrames(2);
		EffectsManager first = EffectsManager.Instance;
		Application.LoadLevel("PreloadScene");
		Engine.RunFrames(2);
		// Reloading the preload scene must keep the first EffectsManager as Instance and leave
		// only one such object.
		Assert.Same(first, EffectsManager.Instance);
		Assert.Single(Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "EffectsManager"));
		// The copies of the loading managers hold nothing back: the splash goes on to the menu.
		Engine.RunSeconds(20);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FirstLaunchResetsTheStatisticsAndALaterOneReadsThemBack()
	{
		GameScenes.Start();
		Engine.RunFrames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("StartsUseCount"));
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(10, PlayerPrefs.GetInt("label4"));
		// A first launch writes defaults: score 1000, energy (label4) 10, Ninja as hero, and
		// music, sound and vibration all on.
		Assert.Equal(-1, PlayerPrefs.GetInt("BonusThunderAttackCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("storyCount"));
		Assert.Equal("Ninja", PlayerPrefs.GetString("hero"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("vibration") });
		PlayerPrefs.SetInt("BomberDestroyCount", 4);
		PlayerPrefs.SetInt("score", 1500);
		PlayerPrefs.Save();

		// Engine.Reset with a new Start is a later launch. The counter written before it must be
		// read back, and the score must not be reset to 1000.
		Engine.Reset();
		GameScenes.Start();
		Engine.RunFrames(2);
		Assert.Equal(4, StatisticManager.Instance.BomberDestroyCount);
		Assert.Equal(1500, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void OfflineTimeRestoresOneEnergyPerTenMinutesUnlessItWouldPassTen()
	{
		// Worked cases: 5 energy after 35 minutes gains 3 and becomes 8. 8 would become 11, above
		// 10, so it stays 8. 2 after 65 minutes gains 6.
		Assert.Equal(8, EnergyOnLaunch(5, 35));
		Assert.Equal(8, EnergyOnLaunch(8, 35));
		// The whole time away counts, hours included.
		Assert.Equal(8, EnergyOnLaunch(2, 65));
	}

	/// <summary>A later launch with the given energy, saved the given minutes ago.</summary>
	static int EnergyOnLaunch(int energy, int minutesAway)
	{
		Engine.Reset();
		// A StartsUseCount of 2 makes the launch a later one rather than the first.
		PlayerPrefs.SetInt("StartsUseCount", 2);
		PlayerPrefs.SetInt("label4", energy);
		// The save time is stored with DateTime.ToString.
		PlayerPrefs.SetString("phtime", DateTime.Now.AddMinutes(-minutesAway).ToString());
		GameScenes.Start();
		Engine.RunFrames(1);
		return PlayerPrefs.GetInt("label4");
	}
}

public class TimeManagerTests
{
	[Fact]
	public void CountdownFiresTimeUpOnceAndStops()
	{
		Fresh.Engine();
		int fired = 0;
		EventManager._instance._timeUp += delegate { fired++; };
		TimeManager timer = Fresh.Component<TimeManager>();
		timer._timerType = TimerType.CountDown;
		// The duration is passed first; the call with no arguments then starts the countdown.
		timer.StartTimer(1f);
		timer.StartTimer();
		Engine.RunSeconds(0.9f);
		Assert.Equal(0, fired);
		// At 0.9 seconds the event has not fired, yet the display already reads "00:00".
		Assert.Equal("00:00", timer.GetDisplayTime());
		Engine.RunSeconds(1f);
		Assert.Equal(1, fired);
		Assert.Equal(TimerState.Ended, timer._timerState);
	}
}
