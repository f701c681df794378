/*
 * Drives the game scene through the Play, Engine and Input helpers and uses xUnit asserts to check
 * what its buttons, hints and windows do to the ninja's ability, coins, charge counts and
 * Time.timeScale. xUnit builds a new instance for each test, so the constructor gives every test a
 * fresh engine already in the game scene. Most tests call Launched first, so the ninja is in
 * flight before anything is clicked. State passes through PlayerPrefs keys that a test sets
 * beforehand and reads back afterwards. A timeScale of 0 marks a window holding the game, and 1.5
 * is the speed expected once play resumes.
 */
using UnityEngine;
using Xunit;

/// <summary>The game scene's controls: abilities, pause, help, leaving, tutorials, hints, revive, purchases, sharing.</summary>
public class ControlTests
{
	/// <summary>
	/// The game scene's GUI code as it stood when the constructor ran; after a scene reload it is a
	/// different object, so tests that reload fetch iGUICode_scene.getInstance() again instead.
	/// </summary>
	readonly iGUICode_scene scene;

	public ControlTests()
	{
		Fresh.Engine();
		scene = Play.ToGame();
		// The RocketMan and first-game Warrior hints would stop the runs below.
		PlayerPrefs.SetInt("Frist_RocketMan", 1);
		PlayerPrefs.SetInt("FristWarrior", 1);
	}

	/// <summary>
	/// Queues a press at the screen centre, runs half a second and asserts the shot happened before
	/// handing back the ninja, so a failed launch stops the test here rather than in a later
	/// assert.
	/// </summary>
	NinjaController Launched()
	{
		Input.Queue(EventType.MouseDown, 400, 240);
		Engine.RunSeconds(0.5f);
		Assert.True(GameServer._instance.isShot);
		return Play.Ninja;
	}

	/// <summary>Moves an enemy's body to the ninja, ahead of it by x, on its ground.</summary>
	static void Near(GameObject enemyObject, float x)
	{
		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The height of -8 and the depth of 0 are fixed, so only the distance along x comes from
		// the caller; ReEnable is called on the FCube only after the move.
		enemyObject.transform.position = new Vector3(player.x + x, -8, 0);
		enemyObject.GetComponent<FCube>().ReEnable();
	}

	[Fact]
	public void JetpackUsesAFreeChargeThenFiveCoinsElseTheShortageWindow()
	{
		// Paid during the power bar, it is kept as a free charge.
		PlayerPrefs.SetInt("coins", 10);
		Play.Click("JetPackButton");
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("BonusStormBlastCount"));
		NinjaController ninja = Launched();
		// After launch the count is set back to 1; the first in-flight click starts the jetpack,
		// opens its tutorial, and leaves the count reading 2.
		PlayerPrefs.SetInt("BonusStormBlastCount", 1);
		Play.Click("JetPackButton");
		Assert.Equal(AbilityType.JetPack, ninja._activeAbility);
		Assert.True(scene.TetorialJetPackContainer.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("BonusStormBlastCount"));
		Play.Click("TetorialCloseButton");
		// Two and a half seconds is long enough for the ride to end, so _activeAbility is back to
		// None.
		Play.Run(2.5f);
		Assert.Equal(AbilityType.None, ninja._activeAbility);

		// With no charges left, 5 coins pay for exactly one ride, leaving 0.
		PlayerPrefs.SetInt("BonusStormBlastCount", 0);
		PlayerPrefs.SetInt("coins", 5);
		Play.Click("JetPackButton");
		Assert.Equal(AbilityType.JetPack, ninja._activeAbility);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Play.Run(2.5f);

		// With neither charges nor coins the click starts nothing, and the shortage window opens
		// with the game held at timeScale 0.
		Play.Click("JetPackButton");
		Assert.Equal(AbilityType.None, ninja._activeAbility);
		Assert.True(scene.window7.enabled);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheHelpBurstIsFreeWithATenSecondCooldown()
	{
		NinjaController ninja = Launched();
		// The help burst starts a jetpack at no cost, then turns the button passive, so a second
		// click is refused and Click returns false.
		Play.Click("GamePlayHelpButton1");
		Engine.RunSeconds(0.2f);
		Assert.Equal(AbilityType.JetPack, ninja._activeAbility);
		Assert.True(scene.GamePlayHelpButton1.passive);
		Assert.False(Play.Click("GamePlayHelpButton1"));
		Play.Run(1);
		// label7 shows the cooldown count; about 1.2 s into a ten-second cooldown it is expected
		// to read between 5 and 9, a range that leaves room for timing.
		Assert.InRange(int.Parse(scene.label7.label.text), 5, 9);
		Play.Run(6);
		Assert.False(scene.GamePlayHelpButton1.passive);
	}

	/// <summary>Puts an enemy of that kind on the ninja.</summary>
	static void OnTheNinja(GameObject enemyObject, EnemyType type)
	{
		// The type is set before the enemy is placed on the ninja, and two frames are run so the
		// asserts that follow see the outcome of the contact.
		enemyObject.GetComponent<enemy>()._enemyType = type;
		Play.OnTheNinja(enemyObject);
		Engine.RunFrames(2);
	}

	[Fact]
	public void AnAbilityEnemyGivesItsRideAndItsFirstSightHintOnce()
	{
		NinjaController ninja = Launched();
		OnTheNinja(scene.games[0], EnemyType.RocketMan);
		Assert.Equal(AbilityType.Rocket, ninja._activeAbility);
		Assert.True(ninja.isOnAbility);
		// The first RocketMan ride opens window2 and holds the game at timeScale 0 until button77
		// closes it and saves FristRocket as 1.
		Assert.True(scene.window2.enabled);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("button77");
		Assert.Equal(1, PlayerPrefs.GetInt("FristRocket"));
		Engine.RunFrames(2);
		// Once the ride starts, the body is expected to move at 45 to 60 along x and 10 to 12
		// along y.
		Assert.InRange(ninja._playerPhysicsComp.body.LinearVelocity.X, 45f, 60f);
		Assert.InRange(ninja._playerPhysicsComp.body.LinearVelocity.Y, 10f, 12f);
		Play.Click("GamePlayPauseButton");
		// While the ride is active, the pause button is refused.
		Assert.False(scene.PauseMenuContainer.enabled);

		Play.Run(3);
		Assert.Equal(AbilityType.None, ninja._activeAbility);
		Assert.False(ninja.isOnAbility);
		OnTheNinja(scene.games[1], EnemyType.RocketMan);
		Assert.Equal(AbilityType.Rocket, ninja._activeAbility);
		// FristRocket is already saved, so the second RocketMan gives the ride without the hint
		// window.
		Assert.False(scene.window2.enabled);
		Play.Run(3);
		Play.Click("GamePlayPauseButton");
		Assert.True(scene.PauseMenuContainer.enabled);
	}

	[Fact]
	public void StormSpendsAChargeAndARefillCostsThreeCoins()
	{
		NinjaController ninja = Launched();
		// The ninja starts with 5 storm charges, and each click spends one: 5 becomes 4, and
		// Storm5ActiveImage, shown only at a full count, turns off.
		Assert.Equal(5, ninja.StormStrikeCount);
		Play.Click("StormStrikeButton");
		Assert.Equal(AbilityType.StormStrike, ninja._activeAbility);
		Assert.True(ninja.blastWaveOn);
		Assert.Equal(4, ninja.StormStrikeCount);
		Assert.False(scene.Storm5ActiveImage.enabled);
		Assert.True(scene.TetorialStormContainer.enabled);
		Play.Click("TetorialCloseButton");

		Play.Click("JetPackButton1");
		// JetPackButton1 refills charges, but it changes nothing while the blast wave is still on.
		Assert.Equal(4, ninja.StormStrikeCount);
		Play.Run(2);
		Assert.False(ninja.blastWaveOn);
		PlayerPrefs.SetInt("coins", 3);
		Play.Click("JetPackButton1");
		// Once the blast is over, 3 coins buy back the full count of 5; with the coins spent, the
		// next click opens the shortage window.
		Assert.Equal(5, ninja.StormStrikeCount);
		Assert.True(scene.Storm5ActiveImage.enabled);
		Play.Click("JetPackButton1");
		Assert.True(scene.window7.enabled);
	}

	[Fact]
	public void PauseIsRefusedDuringAnAbilityAndResumesAfterItsDelay()
	{
		NinjaController ninja = Launched();
		// _activeAbility is set directly, so the refusal depends only on that field and not on a
		// real ability run.
		ninja._activeAbility = AbilityType.StormStrike;
		Play.Click("GamePlayPauseButton");
		Assert.False(scene.PauseMenuContainer.enabled);
		ninja._activeAbility = AbilityType.None;

		// A pause and resume from the application side opens the pause menu, just as the pause
		// button does.
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
		Assert.True(scene.PauseMenuContainer.enabled);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Pause", scene.PausePauseLabel.label.text);
		Play.Click("PauseBackButton");
		// Resuming restores 1.5 at once but keeps globalPause set for about a second; 1.1 s later
		// it is clear.
		Assert.Equal(1.5f, Time.timeScale);
		Assert.True(GameServer._instance.globalPause);
		Engine.RunSeconds(1.1f);
		Assert.False(GameServer._instance.globalPause);
	}

	[Fact]
	public void LeavingToTheShopUnlocksRetryAndTheMenuButtons()
	{
		Launched();
		Play.Click("GamePlayPauseButton");
		// At first the main menu button does not take a click.
		Assert.False(Play.Click("PauseMMButton"));
		Play.Click("PauseShopButton");
		Engine.RunSeconds(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(iGUICode_MainMenuScene.getInstance().ShopContainer.enabled);
		// Leaving for the shop loads level 1 with the shop open and saves PauseShopButton as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("PauseShopButton"));

		Play.Click("ShopGamePlayButton");
		Engine.RunSeconds(3);
		iGUICode_scene again = iGUICode_scene.getInstance();
		// Once the player is back from the shop, retry is active; it rebuilds the scene as a new
		// instance, and the main menu button then takes the player to level 1.
		Assert.False(again.PauseRetryButton.passive);
		Play.Click("PauseRetryButton");
		Engine.RunSeconds(2);
		Assert.NotSame(again, iGUICode_scene.getInstance());
		Assert.Equal(2, PlayerPrefs.GetInt("GameMod"));
		Play.Click("PauseMMButton");
		Engine.RunSeconds(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void HelpOpensAndClosesAndTutorialsShowOncePerPlayer()
	{
		Play.Click("GamePlayHelpButton");
		Assert.True(scene.HelpMenuContainer.enabled);
		Assert.NotEqual("", scene.HelpTextBlock1.label.text);
		Play.Click("HelpCloseButton");
		Assert.False(scene.HelpMenuContainer.enabled);
		// Closing help resumes at 1.5 and saves frist_resurrection as 1; the 1.1 s wait lets the
		// short resume delay pass before the launch.
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("frist_resurrection"));
		Engine.RunSeconds(1.1f);

		NinjaController ninja = Launched();
		int before = ninja.gameScore;
		ninja.CalculateScore(EnemyType.FatMelee);
		// The first FatMelee score opens the Fat tutorial; later scores do not open it again.
		Assert.True(scene.TetorialFatContainer.enabled);
		Play.Click("TetorialCloseButton");
		ninja.CalculateScore(EnemyType.FatMelee);
		ninja.CalculateScore(EnemyType.NormalMelee);
		Assert.False(scene.TetorialFatContainer.enabled);
		// The three scored kills, two FatMelee and one NormalMelee, are expected to add 50 in
		// total, and the fat kill counter reaches 2.
		Assert.Equal(before + 50, ninja.gameScore);
		Assert.Equal(2, StatisticManager.Instance.FatDestroyCount);
		PlayerPrefs.SetInt("BonusStormBlastCount", 1);
		Play.Click("JetPackButton");
		Assert.Equal(2, PlayerPrefs.GetInt("BonusStormBlastCount"));
		Play.Click("TetorialCloseButton");
		Play.Run(3.5f);

		// The next run, by way of the shop: no tutorial again, and no more free charges.
		Play.Click("GamePlayPauseButton");
		Play.Click("PauseShopButton");
		Engine.RunSeconds(2);
		Play.Click("ShopGamePlayButton");
		Engine.RunSeconds(3);
		iGUICode_scene again = iGUICode_scene.getInstance();
		ninja = Launched();
		ninja.CalculateScore(EnemyType.FatMelee);
		Play.Click("JetPackButton");
		Assert.False(again.TetorialContainers.enabled);
		// The count that read 2 before the shop trip reads 1 after this click.
		Assert.Equal(1, PlayerPrefs.GetInt("BonusStormBlastCount"));
	}

	[Fact]
	public void EnemyHintsPauseUntilTheirCloser()
	{
		Launched();
		// The flag is cleared here so the RocketMan hint can show despite the constructor's
		// setting.
		PlayerPrefs.SetInt("Frist_RocketMan", 0);
		enemy rocket = scene.games[0].GetComponent<enemy>();
		rocket._enemyType = EnemyType.RocketMan;
		Near(rocket.gameObject, 8);
		Engine.RunFrames(1);
		// A RocketMan 8 units ahead opens window3 and holds the game until StartGameButton2 closes
		// it and play resumes at 1.5.
		Assert.True(scene.window3.enabled);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("StartGameButton2");
		Assert.False(scene.window3.enabled);
		Assert.Equal(1.5f, Time.timeScale);

		rocket._enemyType = EnemyType.Warrior;
		// The same enemy turned Warrior, 4 units ahead, shows image5; closing it with image11
		// leaves no global pause behind.
		Near(rocket.gameObject, 4);
		Engine.RunFrames(1);
		Assert.True(scene.image5.enabled);
		Play.Click("image11");
		Assert.False(GameServer._instance.globalPause);
	}

	[Fact]
	public void TheGuidedRunShowsEachOfItsFourHintsFromAFirstLaunchAndASavedGame()
	{
		Fresh.Engine();
		GuidedRunShowsItsFourHints();
		// A saved game: a later launch.
		Fresh.Engine();
		Play.ToMenu();
		// Saving before Engine.Reset keeps the launch count for the next start, so the second run
		// plays as a later launch.
		PlayerPrefs.SetInt("StartsUseCount", 5);
		PlayerPrefs.Save();
		Engine.Reset();
		GuidedRunShowsItsFourHints();
	}

	/// <summary>The guided run as the host plays it, each window closed by its own button as it shows.</summary>
	static void GuidedRunShowsItsFourHints()
	{
		// The guided run starts from MMStoryButton1, and a launch press is queued before anything
		// runs.
		iGUICode_scene guided = Play.ToGame("MMStoryButton1");
		Input.Queue(EventType.MouseDown, 400, 240);
		// The application pause comes while the launch is pending, and it does not open the pause
		// menu.
		Engine.ApplicationPause(true);
		Assert.False(guided.PauseMenuContainer.enabled);
		Play.Fly(60);
		Assert.True(guided.window1.enabled);
		// The RocketMan's hint and the three low ones, each closed once.
		Assert.Equal(4, Fresh.Log.ToString().Split("StartGameButton2_Click").Length - 1);
		// After the guided run, Frist_RocketMan is expected at 2 and each of the other three flags
		// at 1.
		Assert.Equal(2, PlayerPrefs.GetInt("Frist_RocketMan"));
		foreach (string kind in new[] { "BouncingMan", "MeleeBomber", "ChilliMan" })
			Assert.Equal(1, PlayerPrefs.GetInt("Frist_" + kind));
	}

	[Fact]
	public void ThePerfectLaunchCostsFiveHundredRice()
	{
		PlayerPrefs.SetInt("score", 499);
		// With 499 rice, one short of the price, the perfect launch opens window6 and no shot
		// happens.
		Play.Click("button5");
		Assert.True(scene.window6.enabled);
		Assert.False(GameServer._instance.isShot);

		PlayerPrefs.SetInt("score", 500);
		Play.Click("StartGameButton");
		// The test sets the time scale itself before running the launch.
		Time.timeScale = 1.5f;
		Engine.RunSeconds(0.3f);
		// 500 rice are spent down to 0, and the shot goes at full power 1 with a starting score of
		// 200.
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Assert.True(GameServer._instance.isShot);
		Assert.Equal(1f, GameServer._instance.power);
		Assert.Equal(200, Play.Ninja.gameScore);
	}

	[Fact]
	public void ReviveChoicesFollowTheFirstReviveFlag()
	{
		NinjaController ninja = Launched();
		Play.Fly(60);
		// On the first fall, only the free revive, button3, is offered.
		Assert.True(scene.window1.enabled);
		Assert.True(scene.button3.enabled);
		Assert.False(scene.button1.enabled);
		Play.Click("button3");
		// The free revive saves frist_resurrection as 2 and puts the ninja back in flight with a
		// storm strike.
		Assert.Equal(2, PlayerPrefs.GetInt("frist_resurrection"));
		Assert.False(ninja.levelFinished);
		Assert.Equal(AbilityType.StormStrike, ninja._activeAbility);

		Play.Fly(60);
		// On the second fall only the paid revive is offered: 1 coin is too few, so window7 opens
		// and the level stays finished, while 2 coins pay for it and leave 0.
		Assert.True(scene.button1.enabled);
		Assert.False(scene.button3.enabled);
		PlayerPrefs.SetInt("coins", 1);
		Play.Click("button1");
		Assert.True(scene.window7.enabled);
		Assert.True(ninja.levelFinished);
		PlayerPrefs.SetInt("coins", 2);
		Play.Click("button1");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.False(ninja.levelFinished);
	}

	[Fact]
	public void PaidOffersAnswerUnpaidAndTheGameResumes()
	{
		Launched();
		Play.Click("JetPackButton");
		Assert.True(scene.window7.enabled);
		// button9 asks for a purchase that fails in this engine, as the logged OnOrderFailed
		// shows; the window closes, play resumes at 1.5, and no coins are added.
		Play.Click("button9");
		Engine.RunFrames(2);
		Assert.Contains("OnOrderFailed", Fresh.Log.ToString());
		Assert.False(scene.window7.enabled);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));

		Play.Click("JetPackButton");
		// button10 closes the offer window without buying, and no global pause is left behind.
		Play.Click("button10");
		Assert.False(scene.window7.enabled);
		Assert.False(GameServer._instance.globalPause);
	}

	[Fact]
	public void SharesPostThroughFacebookAfterTheirWait()
	{
		// Shortening the first level to a distance of 30 lets a 10-unit flight reach the game-end
		// screen.
		GameServer.firstLevelDistance = 30;
		Launched();
		Play.Fly(10);
		Assert.True(scene.GameEndContainer.enabled);
		Play.Click("GameEndFBButton");
		// The post is expected after more than 4 s and within 6 s of the click, with the localized
		// scoresPost text.
		Engine.RunSeconds(4);
		Assert.DoesNotContain("Facebook post", Fresh.Log.ToString());
		Engine.RunSeconds(2);
		Assert.Contains("Facebook post: " + LocalizationManager.Instance.GetTextByTag("scoresPost"), Fresh.Log.ToString());
	}
}
