/*
 * Drives the game scene end to end and checks its rules. Each GameTests test reaches the scene
 * through Play.ToGame, queues taps with Input.Queue and moves time on with Engine.RunFrames or
 * Engine.RunSeconds. It then reads the scene's iGUI labels, GameServer._instance, Play.Ninja and
 * the saved PlayerPrefs. GameRuleTests calls enemy and GameServer rules directly with a seeded
 * random source. xUnit builds a new instance for each test, so every test starts from the
 * constructor's Fresh.Engine call, and a test that needs a second start calls Fresh.Engine or
 * Engine.Reset again.
 */
using UnityEngine;
using Xunit;

/// <summary>The game scene: setup, launch, flight, enemies, the end of a run and of the stage.</summary>
public class GameTests
{
	public GameTests()
	{
		Fresh.Engine();
	}

	[Fact]
	public void SceneSetupFollowsTheHeroAndTheMode()
	{
		// The prefs are set before ToGame so that scene setup reads them. With label4 at 10,
		// label9 reads +10%. Survival, entered from MMSurvivalButton, activates the games list
		// rather than games2 and stores galrafen_model 1.
		PlayerPrefs.SetString("hero", "Robot");
		PlayerPrefs.SetInt("StartsUseCount", 2);
		PlayerPrefs.SetInt("label4", 10);
		iGUICode_scene scene = Play.ToGame("MMSurvivalButton");
		Assert.Equal("+10%", scene.label9.label.text);
		Assert.False(scene.ProgressBarBack.enabled);
		Assert.True(scene.PauseMMButton.passive);
		Assert.True(scene.games[0].activeInHierarchy);
		Assert.False(scene.games2[0].activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("galrafen_model"));
	}

	[Fact]
	public void TheGuidedModeShowsOnlyItsFixedEnemies()
	{
		// MMStoryButton1 hides the random games list, shows the fixed games2 set and the progress
		// bar, and leaves StormStrikeCount at 0.
		iGUICode_scene scene = Play.ToGame("MMStoryButton1");
		Assert.False(scene.games[0].activeInHierarchy);
		Assert.True(scene.games2[0].activeInHierarchy);
		Assert.True(scene.ProgressBarBack.enabled);
		Assert.Equal(0, Play.Ninja.StormStrikeCount);
	}

	[Fact]
	public void ATapLaunchesAtTheSlidersPower()
	{
		// Before any tap the server is in PowerAnim and swings the power slider; comparing its x
		// across five frames proves that it moves.
		iGUICode_scene scene = Play.ToGame();
		Assert.Equal("Throw 1", scene.ThrowContainer.GetComponent<ThrowCounter>().ThrowLabel.label.text);
		GameServer server = GameServer._instance;
		Assert.Equal(GameState.PowerAnim, server._state);
		float swing = server._PowerSlider.localPosition.x;
		Engine.RunFrames(5);
		Assert.NotEqual(swing, server._PowerSlider.localPosition.x);

		// A tap at 400,240 and 0.4 s of play are enough to shoot: isShot is set, the start counter
		// reaches 2, the power bar hides and the state becomes Shot.
		Input.Queue(EventType.MouseDown, 400, 240);
		Engine.RunSeconds(0.4f);
		Assert.True(server.isShot);
		Assert.Equal(2, StatisticManager.Instance.StartsUseCount);
		// The horizontal launch speed depends on where the swinging slider stopped, so only a
		// range can be checked.
		Assert.InRange(Play.Ninja._playerPhysicsComp.body.LinearVelocity.X, 20f, 48f);
		Assert.False(scene._powerBar.renderer.enabled);
		Assert.Equal(GameState.Shot, server._state);
	}

	[Fact]
	public void OnlyAStopNearTheCentreIsAPerfectLaunch()
	{
		Play.ToGame();
		GameServer server = GameServer._instance;
		// Setting the slider and calling startTheGame directly skips the swing. At x -2 the power
		// is 0 and no score is given, and dividing the x velocity by cos 25° recovers a launch
		// speed of 33 along the 25-degree direction.
		server._PowerSlider.localPosition = new Vector3(-2, 0, 0);
		server.startTheGame();
		Assert.Equal(0f, server.power);
		Assert.Equal(0, Play.Ninja.gameScore);
		Assert.Equal(33f, Play.Ninja._playerPhysicsComp.body.LinearVelocity.X / Mathf.Cos(25 * Mathf.Deg2Rad), 2);

		// A second fresh engine gives a clean server and clean statistics for the near-centre
		// case.
		Fresh.Engine();
		Play.ToGame();
		server = GameServer._instance;
		// With moreRiceCount 2 and the slider at 0.2, power is 0.9, the launch scores 160 and the
		// ideal-start counter rises by one.
		server.moreRiceCount = 2;
		int ideal = StatisticManager.Instance.IdealStartsCount;
		server._PowerSlider.localPosition = new Vector3(0.2f, 0, 0);
		server.startTheGame();
		Assert.Equal(0.9f, server.power, 3);
		Assert.Equal(160, Play.Ninja.gameScore);
		Assert.Equal(ideal + 1, StatisticManager.Instance.IdealStartsCount);
	}

	[Fact]
	public void TheNinjaFliesHitsEnemiesAndARunEndsInTheGameOverScreen()
	{
		iGUICode_scene scene = Play.ToGame();
		// This is the door marker's x before launch. After the flight it must lie between the hero
		// marker and this start, at least 0.001 closer to the hero.
		float door = scene.ProgressBarDoor.positionAndSize.x;
		Input.Queue(EventType.MouseDown, 400, 240);
		// After the flight the run must show progress: a score on the rice label, a distance label
		// in metres above 5, the camera past x 20 and some game object past x 150.
		Play.Fly(60);
		NinjaController ninja = Play.Ninja;
		Assert.InRange(scene.ProgressBarDoor.positionAndSize.x, scene.ProgressBarHero.positionAndSize.x, door - 0.001f);
		Assert.True(ninja.gameScore > 0);
		Assert.Equal(ninja.gameScore.ToString(), scene.RiceIndicatorLabel.label.text);
		Assert.EndsWith("m", scene.label6.label.text);
		Assert.True(int.Parse(scene.label6.label.text.TrimEnd('m')) > 5);
		Assert.True(Camera.main.transform.position.x > 20);
		Assert.Contains(scene.games, go => go.transform.position.x > 150);

		// By now the run has ended: window1 is open, levelFinished is set and time is paused at
		// scale 0.
		Assert.True(scene.window1.enabled);
		Assert.True(ninja.levelFinished);
		Assert.Equal(0f, Time.timeScale);
		// button4 leads to the game-over screen. Its total adds the round score to the 1000 rice
		// held before the run, and the destroy statistic is saved under its own key.
		Play.Click("button4");
		Assert.True(scene.GameOverContainer.enabled);
		Assert.Equal(ninja.gameScore.ToString(), scene.GameOverRoundCountLabel.label.text);
		Assert.Equal(1000 + ninja.gameScore, PlayerPrefs.GetInt("score"));
		Assert.Equal((1000 + ninja.gameScore).ToString(), scene.GameOverTotalCountLabel.label.text);
		Assert.Equal(StatisticManager.Instance.SamuraiDestroyCount, PlayerPrefs.GetInt("SamuraiDestroyCount"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PassingTheGoalShowsTheGameEndAndRetryReloadsTheScene()
	{
		iGUICode_scene scene = Play.ToGame();
		// Shortening firstLevelDistance to 30 lets a short flight pass the goal. That opens
		// GameEndContainer, counts one completed game and records a best time above 0.
		GameServer.firstLevelDistance = 30;
		Input.Queue(EventType.MouseDown, 400, 240);
		Play.Fly(10);
		Assert.True(scene.GameEndContainer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("GameCompletedCount"));
		Assert.True(StatisticManager.Instance.BestTime > 0);
		Assert.Equal(StatisticManager.Instance.StartsUseCount.ToString(), scene.GameEndTotalThrowsCountLabel.label.text);

		// Retry reloads level 2 within 2 seconds with a new scene instance. A tap then starts a
		// run whose distance label leaves 0m.
		Play.Click("GameEndRetryButton");
		Engine.RunSeconds(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(scene, iGUICode_scene.getInstance());
		Input.Queue(EventType.MouseDown, 400, 240);
		Engine.RunSeconds(3);
		Assert.NotEqual("0m", iGUICode_scene.getInstance().label6.label.text);
	}

	[Fact]
	public void BoughtUpgradesChangeTheFlightByTheirRules()
	{
		// A saved game with every upgrade bought.
		Play.ToMenu();
		// Thunderer and Chifield are bought once and the others six times. The prefs are saved and
		// the engine reset so the game reads them at start.
		foreach (string upgrade in new[] { "Springeness", "Fighter", "Strength", "Speed", "Thunderer", "Chifield" })
			PlayerPrefs.SetInt("Bonus" + upgrade + "Count", upgrade == "Thunderer" || upgrade == "Chifield" ? 1 : 6);
		PlayerPrefs.Save();
		Engine.Reset();
		iGUICode_scene scene = Play.ToGame();
		NinjaController ninja = Play.Ninja;
		FSphere body = ninja._playerPhysicsComp;
		// The slider at -2 gives the base launch speed of 33, so the Strength factor can be read
		// directly: 33 × 1.3 = 42.9.
		GameServer._instance._PowerSlider.localPosition = new Vector3(-2, 0, 0);
		GameServer._instance.startTheGame();
		// Strength throws 30% harder, Springeness bounces 0.3 more, Speed keeps 60% less drag.
		Assert.Equal(33f * 1.3f, body.body.LinearVelocity.X / Mathf.Cos(25 * Mathf.Deg2Rad), 2);
		Assert.Equal(0.7f, body._resituation, 3);
		Assert.Equal(0.04f, body.body.LinearDamping, 3);

		// The blast sphere takes the first landing only.
		Microsoft.Xna.Framework.Vector2 launch = body.body.LinearVelocity;
		GameObject ground = GameObject.Find("Ground0");
		// On the first landing on Ground0 a vertical velocity of -10 is reversed to 10. After the
		// second landing it stays -10.
		body.ApplyForce(5, -10);
		EventManager._instance.TriggerCollision(ninja.gameObject, ground, null);
		Assert.Equal(10f, body.body.LinearVelocity.Y);
		body.ApplyForce(5, -10);
		EventManager._instance.TriggerCollision(ninja.gameObject, ground, null);
		Assert.Equal(-10f, body.body.LinearVelocity.Y);
		body.ApplyForce(launch);

		// Fighter: 12 more speed off an enemy.
		Engine.RunSeconds(0.3f);
		// Speed is read just before an enemy is put on the ninja; one frame later it must be 15 to
		// 17 higher.
		float speed = body.body.LinearVelocity.X;
		Play.OnTheNinja(scene.games[0]);
		Engine.RunFrames(1);
		Assert.InRange(body.body.LinearVelocity.X, speed + 15, speed + 17);

		// Thunderer: the storm strike hits the enemies around at once.
		Play.Run(2);
		// games[1] is moved 10 to the right of the Player and 5 below it, so it lies in the
		// strike's reach when StormStrikeButton is clicked.
		enemy near = scene.games[1].GetComponent<enemy>();
		near.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position + new Vector3(10, -5, 0);
		Play.Click("StormStrikeButton");
		Assert.True(near._wasDestroy);
	}

	[Fact]
	public void AchievementsShowAtTheirMilestonesAndClose()
	{
		iGUICode_scene scene = Play.ToGame();
		// A first run with no comet has no achievement.
		scene.showAchivementsScreen();
		Assert.False(scene.AchivementsContainer.enabled);
		StatisticManager.Instance.BomberDestroyCount = 10;
		StatisticManager.Instance.MeteorUseCount = 2;
		scene.showAchivementsScreen();
		Assert.True(scene.AchivementsContainer.enabled);
		Assert.Equal("bomb10", scene.Achivement1.image.name);
		Play.Click("AchivementsCloseButton");
		Assert.False(scene.AchivementsContainer.enabled);
		StatisticManager.Instance.BomberDestroyCount = 11;
		scene.showAchivementsScreen();
		Assert.False(scene.AchivementsContainer.enabled);
	}
}

/// <summary>
/// Checks enemy rules without loading a scene: the GameServer is added to a bare GameObject and
/// given its enemy list and random source by hand.
/// </summary>
public class GameRuleTests
{
	public GameRuleTests()
	{
		Fresh.Engine();
	}

	[Fact]
	public void EnemiesAreMeleeUnlessTheyFly()
	{
		// Of the types checked, only RocketMan is ranged; NoEnemy counts as melee as well.
		Assert.Equal(GenericEnemyType.Ranged, enemy.FindEnemyGenericType(EnemyType.RocketMan));
		Assert.Equal(GenericEnemyType.Melee, enemy.FindEnemyGenericType(EnemyType.ChilliMan));
		Assert.Equal(GenericEnemyType.Melee, enemy.FindEnemyGenericType(EnemyType.NoEnemy));
	}

	[Fact]
	public void RandomEnemiesFollowTheModeAndTheBoughtBonuses()
	{
		// enemiesForGivenLevel holds the values 1 to 13 and random is seeded with 1, so every run
		// makes the same 2000 draws.
		GameServer server = new GameObject("Server").AddComponent<GameServer>();
		server.enemiesForGivenLevel = new System.Collections.Generic.List<int>();
		for (int i = 1; i <= 13; i++) server.enemiesForGivenLevel.Add(i);
		server.random = new System.Random(1);
		int umbrellas = 0, firstKind = 0, bonusItems = 0;
		for (int i = 0; i < 2000; i++)
		{
			EnemyType type = server.GetRandomEnemyForLevel();
			if (type == EnemyType.UmbrellaMan) umbrellas++;
			if (type == EnemyType.NormalMelee) firstKind++;
			// Entries 9 to 13 are the fireworks, helibike, skipjack, doughnut and salsa items.
			if ((int)type >= 9) bonusItems++;
		}
		// With no umbrellas bought and the default mode, no UmbrellaMan and no entry from 9 up is
		// drawn, while NormalMelee takes 500 to 900 of the 2000 draws, 25% to 45%.
		Assert.Equal(0, umbrellas);
		Assert.Equal(0, bonusItems);
		Assert.InRange(firstKind, 500, 900);

		// Six bought umbrellas in mode 1 make UmbrellaMan come up 60 to 170 times in 2000, 3% to
		// 8.5%, and remove NormalMelee entirely.
		server.chineseUmbrellasCount = 6;
		PlayerPrefs.SetInt("galrafen_model", 1);
		umbrellas = firstKind = 0;
		for (int i = 0; i < 2000; i++)
		{
			EnemyType type = server.GetRandomEnemyForLevel();
			if (type == EnemyType.UmbrellaMan) umbrellas++;
			if (type == EnemyType.NormalMelee) firstKind++;
		}
		Assert.InRange(umbrellas, 60, 170);
		Assert.Equal(0, firstKind);
	}
}
