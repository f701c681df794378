/*
 * Drives level 1, the main menu and the shop, by clicking iGUI elements by name and reading their
 * shown image or text, the PlayerPrefs and the log kept by Fresh. The constructor starts the
 * scenes and runs 20 seconds so the menu is ready, then keeps the menu instance for tests that
 * call its methods or read its fields. The helpers wrap the engine: Click asserts that each click
 * landed, On treats a missing element as off, and Loaded runs frames before reading the level
 * index. Billing, offerwall and leaderboard calls are checked only through their log lines.
 */
using System;
using System.Reflection;
using iGUI;
using UnityEngine;
using Xunit;

/// <summary>Level 1: the main menu and the shop through GameScenes, clicked as the host clicks them.</summary>
public class MenuTests
{
	/// <summary>
	/// The menu as it stood after the constructor's 20 seconds; tests read image_1 and endTime from
	/// it and call PhysicalReduce and image_11_Click on it.
	/// </summary>
	readonly iGUICode_MainMenuScene menu;

	public MenuTests()
	{
		// Fresh.Engine comes first. GameScenes.Start then loads the menu, and 20 seconds of frames
		// let the first-launch setup and its start-up log lines happen before any test runs.
		Fresh.Engine();
		GameScenes.Start();
		Engine.RunSeconds(20);
		menu = iGUICode_MainMenuScene.getInstance();
	}

	static void Click(params string[] names)
	{
		// The element name is the assertion message, so a failed chain names the click that did
		// not land; names after it are not clicked.
		foreach (string name in names) Assert.True(iGUIElement.Click(name), name);
	}

	static bool On(string name)
	{
		// Find can give null for an element not in the scene; that counts as off instead of
		// throwing.
		iGUIElement element = iGUIElement.Find(name);
		return element != null && element.enabled;
	}

	static string Shows(string name)
	{
		// Unlike On, this throws if the element is missing, because Shows is read from a null.
		return iGUIElement.Find(name).Shows;
	}

	static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	static string Log
	{
		get { return Fresh.Log.ToString(); }
	}

	static int Loaded()
	{
		// Three frames give a LoadLevel started by the last click time to take effect. A result of
		// 1 means the menu level is still loaded; 2 or 3 means a game level was entered.
		Engine.RunFrames(3);
		return Application.loadedLevel;
	}

	static void ReloadMenu()
	{
		// Reloading the menu level makes it read prefs set just before, as the countdown test
		// needs.
		Application.LoadLevel(GameScenes.MainMenuScene);
		Engine.RunFrames(2);
	}

	static void Escape()
	{
		// One frame lets the menu react to the queued Escape key.
		Input.QueueKey(KeyCode.Escape);
		Engine.RunFrames(1);
	}

	#region main menu
	[Fact]
	public void MenuStartCountsTheLaunchRaisesThunderAndOpensTheShopWhenAsked()
	{
		// galrafen_frist counts launches: 1 after the constructor's start and 2 after the restart
		// below.
		Assert.Equal(1, Pref("galrafen_frist"));
		// The first launch sets BonusThunderAttackCount to 4. The restart keeps the 1 set below,
		// so the 4 is not given again on a later launch.
		Assert.Equal(4, Pref("BonusThunderAttackCount"));
		// The first launch: music, sound and vibration on, and the comic open on its first page.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Pref("music"), Pref("sound"), Pref("vibration") });
		Assert.True(On("FullScreenStoryContainer"));
		Assert.Equal("image17_0", Shows("FullStoryHistoryImage"));
		Assert.Contains("Soomla store initialised", Log);
		Assert.Contains("Tapjoy connect", Log);
		Assert.Contains("Google Play games: not signed in", Log);
		Assert.False(On("ShopContainer"));
		// MainMenuLoad Shop asks the next launch to open the shop. That launch opens it at price
		// 200 and sets the key back to MainMenu.
		PlayerPrefs.SetString("MainMenuLoad", "Shop");
		PlayerPrefs.SetInt("galrafen_model", 2);
		PlayerPrefs.SetInt("BonusThunderAttackCount", 1);
		PlayerPrefs.Save();
		// A later launch: a new process, which remembers no shop yet.
		typeof(iGUICode_MainMenuScene).GetField("_shop", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// Engine.Reset and a new GameScenes.Start repeat the constructor's launch, this time with
		// the saved prefs.
		Engine.Reset();
		GameScenes.Start();
		Engine.RunSeconds(20);
		Assert.True(On("ShopContainer"));
		Assert.Equal("200", Shows("ShopPriceLabel"));
		Assert.Equal("MainMenu", PlayerPrefs.GetString("MainMenuLoad"));
		Assert.Equal(2, Pref("galrafen_frist"));
		Assert.Equal(1, Pref("BonusThunderAttackCount"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NoEnergyRefusesAPlayWithTheShortageWindow()
	{
		// FristWindow1_5 at 1 lets PhysicalReduce spend label4. With label4 at 0 the story button
		// opens window7 with a non-empty label6, leaves the mode unchanged and stays on level 1.
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		PlayerPrefs.SetInt("label4", 0);
		PlayerPrefs.SetInt("galrafen_model", 1);
		Click("MMStoryButton");
		Assert.True(On("window7"));
		Assert.NotEqual("", Shows("label6"));
		Assert.Equal(1, Pref("galrafen_model"));
		Assert.Equal(1, Loaded());
	}

	[Fact]
	public void StoryArrowSpendsEnergyShowsTheComicAndLoadsTheStory()
	{
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		PlayerPrefs.SetInt("galrafen_model", 1);
		// image3 takes label4 from 10 to 9, sets mode 0 and guide2, opens the comic on its first
		// page and loads level 2.
		Click("image3");
		Assert.Equal(0, Pref("galrafen_model"));
		Assert.Equal(1, Pref("guide2"));
		Assert.Equal(9, Pref("label4"));
		Assert.Equal("image17_0", Shows("FullStoryHistoryImage"));
		Assert.False(On("window3") || On("MainWindow"));
		Assert.Equal(2, Loaded());
	}

	[Fact]
	public void GuidedModeSetsModeTwoAndLoadsTheStory()
	{
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		// button66 goes the same way with mode 2 and closes window1.
		Click("button66");
		Assert.Equal(2, Pref("galrafen_model"));
		Assert.Equal(9, Pref("label4"));
		Assert.False(On("window1"));
		Assert.Equal(2, Loaded());
	}

	[Fact]
	public void SurvivalSetsModeOneAndLoadsTheStoryLevel()
	{
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		// Survival stores mode 1 and loads level 2. With backgound left at its start, that level
		// takes its textures from the bg/backgrounds path, location5.
		Click("MMSurvivalButton");
		Assert.Equal(1, Pref("galrafen_model"));
		Assert.Equal(9, Pref("label4"));
		Assert.False(On("MMContainer"));
		Assert.Equal(2, Loaded());
		Assert.Equal("bg/backgrounds/location5/background", GameObject.Find("Background0").GetComponent<TextureComponent>()._texture);
	}

	[Fact]
	public void BackgroundChoiceKeepsTheSecondLockedUntilUnlocked()
	{
		// MMStoryButton3 opens window10, where button_two refuses a click until isTwo is 1. Once
		// unlocked, choosing it sets backgound to 1, and the loaded level takes its textures from
		// bg/backgrounds1.
		Click("MMStoryButton3");
		Assert.True(On("window10"));
		Assert.False(iGUIElement.Click("button_two"));
		Click("button_close");
		Assert.False(On("window10"));
		PlayerPrefs.SetInt("isTwo", 1);
		Click("MMStoryButton3", "button_two");
		Assert.Equal(1, iGUICode_MainMenuScene.backgound);
		Assert.Equal(2, Loaded());
		Assert.Equal("bg/backgrounds1/location1/background", GameObject.Find("Background0").GetComponent<TextureComponent>()._texture);
	}

	[Fact]
	public void StoryViewerPagesTheComicAndItsFirstCloseOpensTheGift()
	{
		// The comic's pages run from image17_0 to image17_4. On the last page the right button
		// hides, and the left button steps back one page.
		Click("MMStoryLineButton");
		Assert.Equal("image17_0", Shows("FullStoryHistoryImage"));
		Click("FullStoryRightButton");
		Assert.Equal("image17_1", Shows("FullStoryHistoryImage"));
		Click("FullStoryRightButton", "FullStoryRightButton", "FullStoryRightButton");
		Assert.Equal("image17_4", Shows("FullStoryHistoryImage"));
		Assert.False(On("FullStoryRightButton"));
		Click("FullStoryLeftButton");
		Assert.Equal("image17_3", Shows("FullStoryHistoryImage"));
		// The first close of the comic opens window8 and stores the window8 pref as 1.
		Click("FullStoryCloseButton");
		Assert.False(On("FullScreenStoryContainer"));
		Assert.True(On("window8"));
		Assert.Equal(1, Pref("window8"));
		// With storyCount 2 the second story image shows as unlocked and the third as locked, with
		// its image button off.
		PlayerPrefs.SetInt("storyCount", 2);
		Click("StoryRightButton");
		Assert.Equal("story_02_unlocked", Shows("StoryHistoryImage"));
		Click("StoryRightButton");
		Assert.Equal("story_03_locked", Shows("StoryHistoryImage"));
		Assert.False(On("StoryHistoryImageButton"));
	}

	[Fact]
	public void SettingsTogglesFlipThePrefsAndTheCheckboxes()
	{
		// The first launch turned all three on.
		Click("MMSettingsButton");
		Assert.Equal("Settings", Shows("SettingsTitleLabel"));
		Assert.Equal("settings_checkbox_on", Shows("SettingsMusicButtonImage"));
		// Each toggle flips its pref: all three go from 1 to 0, then vibration goes back to 1.
		// Turning vibration on logs Handheld.Vibrate; turning it off does not.
		Click("SettingsMusicButton", "SettingsSoundButton", "SettingsVibrationButton");
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Pref("music"), Pref("sound"), Pref("vibration") });
		Assert.False(EffectsManager.Instance.IsMusicEnabled);
		Assert.Equal("settings_checkbox_off", Shows("SettingsVibrationButtonImage"));
		Assert.DoesNotContain("Handheld.Vibrate", Log);
		Click("SettingsVibrationButton", "SettingsCloseButton");
		Assert.Equal(1, Pref("vibration"));
		Assert.Contains("Handheld.Vibrate", Log);
		Assert.False(On("SettingsContainer"));
	}

	[Fact]
	public void LeaderboardSubmitsAndShowsOnTheSignInStandIn()
	{
		// The leaderboards button both submits a score and asks to show the board, and each leaves
		// a log line naming the board id.
		Click("MMSettingsButton", "SettingsLeaderbordsButton");
		Assert.Contains("score 100500 for YOUR_LEADERBOARD_ID", Log);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Log);
	}

	[Fact]
	public void DailyGiftIsClaimedOnceADay()
	{
		// GiftCount 0 shows the day11 prize. Claiming it gives 1 coin, counts the gift and stores
		// today's date as year,month,day with no zero padding. After that, button13 refuses a
		// second click and is passive when the window reopens.
		Click("MMGiftButton4");
		Assert.True(On("window8") && On("day11") && !On("day22"));
		Click("button13");
		Assert.Equal(1, Pref("coins"));
		Assert.Equal(1, Pref("GiftCount"));
		Assert.Equal(DateTime.Now.Year + "," + DateTime.Now.Month + "," + DateTime.Now.Day, PlayerPrefs.GetString("GiftString"));
		Assert.False(iGUIElement.Click("button13"));
		Click("button11");
		Assert.False(On("window8"));
		Click("MMGiftButton4");
		Assert.True(iGUIElement.Find("button13").passive);
		Assert.Equal(1, Pref("coins"));
	}

	[Fact]
	public void FirstGameGuideOpensAfterTheGiftAndPlaysWithoutEnergy()
	{
		// The gift window's button15 opens the first-game guide window1 and stores guide1.
		// image222, button14 and button5 walk its steps, and image1 plays in mode 0 with label4
		// still at 10, so this first game spends nothing.
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		PlayerPrefs.SetInt("galrafen_model", 1);
		Click("MMGiftButton4", "button15");
		Assert.True(On("window1"));
		Assert.Equal(1, Pref("guide1"));
		Click("image222");
		Assert.Equal(1, Pref("FristImageView"));
		Assert.False(On("image222"));
		Click("button14");
		Assert.True(On("window5"));
		Click("button5");
		Assert.False(On("window5"));
		Click("image1");
		Assert.Equal(0, Pref("galrafen_model"));
		Assert.Equal(10, Pref("label4"));
		Assert.Equal(2, Loaded());
	}

	[Fact]
	public void LuckyWheelCostsTwoCoinsAndPaysOnePrize()
	{
		// With 5 coins a spin charges 2 at once, leaving 3, and LotteryClose stays passive while
		// the wheel turns.
		PlayerPrefs.SetInt("coins", 5);
		Click("MMSettingsButton2", "image_11");
		Assert.Equal(3, Pref("coins"));
		Assert.True(iGUIElement.Find("LotteryClose").passive);
		Engine.RunSeconds(20);
		int[] prizes = { 10000, 1000, 500, 300000, 100000, 30000 };
		// The prize is read back from the pref changes after 20 seconds: 10000 per coin gained, 1
		// per rice gained and 100000 per label4 gained. For example, rice rising from 1000 to 1500
		// with nothing else changed gives 500.
		int prize = (Pref("coins") - 3) * 10000 + (Pref("score") - 1000) + (Pref("label4") - 10) * 100000;
		Assert.Contains(prize, prizes);
		// Every prize comes up, each with the wheel stopped 60 degrees further round.
		PlayerPrefs.SetInt("coins", 100);
		float[] stops = new float[prizes.Length];
		// Twenty spins at 100 coins are expected to hit all six prizes. The +2 restores the spin's
		// own cost: from 100 coins a 1-coin prize leaves 99, and (99 - 100 + 2) × 10000 = 10000. A
		// prize never hit keeps a stop of 0 and fails the final check.
		for (int spin = 0; spin < 20; spin++)
		{
			int coins = Pref("coins"), score = Pref("score"), energy = Pref("label4");
			Click("image_11");
			Engine.RunSeconds(12);
			int index = Array.IndexOf(prizes, (Pref("coins") - coins + 2) * 10000 + (Pref("score") - score) + (Pref("label4") - energy) * 100000);
			stops[index] = menu.image_1.rotation;
		}
		Assert.Equal(new float[] { 100, 40, 340, 280, 220, 160 }, stops);
		Click("LotteryClose");
		Assert.False(On("LotteryWindow"));
	}

	[Fact]
	public void PaidOffersOrderThroughBillingWhichAnswersUnpaid()
	{
		// Each row lists the menu button that opens the offer, its window, its buy button, the pay
		// code expected in the order log and its close button.
		string[][] offers = {
			new[] { "MMGiftButton1", "window6", "button7", "PAY_CODE_ITEM6", "button8" },
			new[] { "MMGiftButton2", "window7", "button9", "PAY_CODE_ITEM15", "button10" },
			new[] { "MMGiftButton3", "window4", "button3", "PAY_CODE_ITEM7", "button4" } };
		foreach (string[] offer in offers)
		{
			Click(offer[0]);
			Assert.True(On(offer[1]));
			Click(offer[2]);
			Engine.RunFrames(1);
			// The log must show both the order and OnOrderFailed for the same code; the close
			// button then hides the window.
			Assert.Contains("order_n, " + offer[3] + ", iGUI, 1", Log);
			Assert.Contains("OnOrderFailed-----------------------------result = " + offer[3] + "\n", Log);
			Click(offer[4]);
			Assert.False(On(offer[1]));
		}
		// button1 and MMAchivementsButton also order, ITEM3 and ITEM1. Because the orders failed,
		// coins, score and label4 keep their start values of 0, 1000 and 10.
		Click("button1", "MMAchivementsButton");
		Engine.RunFrames(1);
		Assert.Contains("result = PAY_CODE_ITEM3\n", Log);
		Assert.Contains("result = PAY_CODE_ITEM1\n", Log);
		Assert.Equal(new[] { 0, 1000, 10 }, new[] { Pref("coins"), Pref("score"), Pref("label4") });
	}

	[Fact]
	public void EscapeAsksAndTheQuitSavesTheEnergyClock()
	{
		// isDestroyed is private and static on EventManager, so it is reached by reflection and
		// cleared in finally even when an assertion fails.
		FieldInfo destroyed = typeof(EventManager).GetField("isDestroyed", BindingFlags.NonPublic | BindingFlags.Static);
		try
		{
			Escape();
			Assert.True(On("window9"));
			// button9_09 dismisses window9. Later, button10_09 quits: it sets QuitRequested and
			// saves phtime and label4s, equal to menu.endTime.
			Click("button9_09");
			Assert.False(On("window9"));
			// label4 at 7, below 10, plus 2 seconds of frames puts a countdown under way, so the
			// saved label4s lies between 1 and 149.
			PlayerPrefs.SetInt("label4", 7);
			Engine.RunSeconds(2);
			Escape();
			Click("button10_09");
			Assert.True(Engine.QuitRequested);
			Assert.NotEqual("", PlayerPrefs.GetString("phtime"));
			Assert.InRange(Pref("label4s"), 1, 149);
			Assert.Equal(menu.endTime, Pref("label4s"));
		}
		finally
		{
			// Quit told EventManager the application ends; the next test's game starts anew.
			destroyed.SetValue(null, false);
		}
	}

	[Fact]
	public void CoinAndRicePacksAreLocalisedAndTheirOrdersComeBackUnpaid()
	{
		// Both pack orders fail, so after closing, the shop still shows 0 coins and 1000 rice.
		Click("MMShopButton", "ShowPurchaseContainerButton");
		Assert.True(On("PurchaseContainer"));
		Assert.Equal("10 coins", Shows("Purchase10CoinsLabel"));
		Assert.Equal("Buy", Shows("Purchase220000RiceLabelOnBut"));
		Click("Purchase40CoinsButton", "Purchase220000RiceButton");
		Engine.RunFrames(1);
		Assert.Contains("result = PAY_CODE_ITEM12\n", Log);
		Assert.Contains("result = PAY_CODE_ITEM11\n", Log);
		Click("PurchaseCloseButton");
		Assert.False(On("PurchaseContainer"));
		Assert.Equal("0", Shows("ShopCoinsCountLabel"));
		Assert.Equal("1000", Shows("ShopRiceCountLabel"));
	}

	[Fact]
	public void FreeCoinsOpenAndCloseTheOfferwallWithNoPoints()
	{
		// The offerwall closes with no points, which leaves coins at 0 in the prefs and on the
		// label.
		Click("MMShopButton", "FreeCoinsButton");
		Assert.Contains("HandleViewClosed of view type OFFERWALL", Log);
		Assert.Equal(0, Pref("coins"));
		Assert.Equal("0", Shows("ShopCoinsCountLabel"));
	}
	#endregion

	#region shop
	[Fact]
	public void ShopOpensOnDoughnutsSlotOneWithTheTutorialTheFirstTime()
	{
		// The shop opens showing the prefs' 7 coins and 1000 rice, with the doughnuts tab's slot 1
		// selected at 200. The tutorial window appears only after a delay, within 0.5 s.
		PlayerPrefs.SetInt("coins", 7);
		Click("MMShopButton");
		Assert.True(On("ShopContainer"));
		Assert.Equal("7", Shows("ShopCoinsCountLabel"));
		Assert.Equal("1000", Shows("ShopRiceCountLabel"));
		Assert.Equal("shop_tab_1", Shows("ShopDoughnutsImage"));
		Assert.Equal("shop_selected_icon", Shows("Shop1IconSelectionImage"));
		Assert.Equal("200", Shows("ShopPriceLabel"));
		Assert.False(On("window1_1"));
		Engine.RunSeconds(0.5f);
		Assert.True(On("window1_1") && On("Container_1"));
		Click("ShopMMBackButton");
		Assert.False(On("ShopContainer"));
	}

	[Fact]
	public void TabsAndSlotsShowTheirItemAndPrice()
	{
		// A slot shows a different item on each tab. Rice-priced items get the rice buy image and
		// coin-priced ones the coin image, and the hero tab swaps the icon container for
		// ShopHeroConteiner.
		Click("MMShopButton", "ShopNinjaButton", "Shop4IconButton");
		Assert.Equal("Fighter", Shows("ShopNameDescriptionLabel"));
		Assert.Equal("shop_icon_samurai", Shows("ShopMainIconImage"));
		Assert.Equal("240", Shows("ShopPriceLabel"));
		Assert.Equal("shop_buy_button_rice_off", Shows("ShopMainIconBuyButton"));
		Click("ShopMasteryButton", "Shop2IconButton");
		Assert.Equal("Storm Blast", Shows("ShopNameDescriptionLabel"));
		Assert.Equal("5", Shows("ShopPriceLabel"));
		Assert.Equal("shop_buy_button_coin_off", Shows("ShopMainIconBuyButton"));
		Click("ShopHeroButton", "ShopHeroRobotButton");
		Assert.Equal("Robonyam", Shows("ShopNameDescriptionLabel"));
		Assert.Equal("10", Shows("ShopPriceLabel"));
		Assert.True(On("ShopHeroConteiner"));
		Assert.False(On("Shop1IconConteiner"));
	}

	[Fact]
	public void BuyingPaysRiceOrOpensTheShortageWindowsAndPaidItemsOrder()
	{
		// Buying slot 1 pays 200 of the 1000 rice, leaving 800, sets its count to 1, shows grade 1
		// and raises the next price to 450. With rice at 100 that 450 buy opens window6 and
		// changes nothing. The mastery slot 4 orders ITEM4, which fails, so BonusThundererCount
		// stays 0.
		Click("MMShopButton", "ShopMainIconBuyButton");
		Assert.Equal("800", Shows("ShopRiceCountLabel"));
		Assert.Equal(1, Pref("BonusDoughnutsCount"));
		Assert.Equal("450", Shows("ShopPriceLabel"));
		Assert.Equal("shop_grade_1", Shows("Shop1IconCountSelectionImage"));
		Click("Shop5IconButton", "ShopMainIconBuyButton");
		Assert.True(On("window7"));
		PlayerPrefs.SetInt("score", 100);
		Click("Shop1IconButton", "ShopMainIconBuyButton");
		Assert.True(On("window6"));
		Assert.Equal(1, Pref("BonusDoughnutsCount"));
		Assert.Equal(100, Pref("score"));
		Click("ShopMasteryButton", "Shop4IconButton", "ShopMainIconBuyButton");
		Engine.RunFrames(1);
		Assert.Contains("result = PAY_CODE_ITEM4\n", Log);
		Assert.Equal(0, Pref("BonusThundererCount"));
	}

	[Fact]
	public void OwnedSkinIsEquippedThenTakenOff()
	{
		// BonusSanta 1 means the skin is owned. The buy button then equips it without cost and
		// then takes it off, switching hero between Santa and Ninja while coins stay 0.
		PlayerPrefs.SetInt("BonusSanta", 1);
		Click("MMShopButton", "ShopHeroButton", "ShopHeroSantaButton");
		Assert.Equal("Equip", Shows("ShopBuyForMaxedLabel"));
		Click("ShopMainIconBuyButton");
		Assert.Equal("Santa", PlayerPrefs.GetString("hero"));
		Assert.Equal("Take off", Shows("ShopBuyForMaxedLabel"));
		// Taken off while the Santa frames still load: the Ninja's are all in before the skin counts as loaded.
		Engine.RunFrames(8);
		Click("ShopMainIconBuyButton");
		Assert.Equal("Ninja", PlayerPrefs.GetString("hero"));
		Assert.Equal(0, Pref("coins"));
		while (!PlayerAnimationManager.Instance.IsLoaded()) Engine.Frame();
		for (int i = 0; i < 9; i++) Assert.NotNull(PlayerAnimationManager.Instance.PlayerRandomAnimation);
		Assert.Same(Resources.Load("HeroAnimation/Ninja/stormstrike"), PlayerAnimationManager.Instance.Stormstrike);
		// An owned skin has no count to raise, so nothing is stored under an empty key.
		Assert.False(PlayerPrefs.HasKey(string.Empty));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PlayFromTheShopSpendsEnergyAndLoadsTheSavedMode()
	{
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		// GameMod decides the level loaded: playing from the shop spends one label4 and loads
		// level 3.
		PlayerPrefs.SetInt("GameMod", 3);
		Click("MMShopButton", "ShopGamePlayButton");
		Assert.Equal(9, Pref("label4"));
		Assert.False(On("ShopContainer"));
		Assert.Equal(3, Loaded());
	}

	[Fact]
	public void ShopTutorialLeadsThroughTheTabsToTheOfferAndTheFirstGame()
	{
		Click("MMShopButton");
		// Steps come in pairs: the element to click, where empty means no click, and the one
		// window among the seven that must be open 3 seconds later. window1_2 comes twice, after
		// image1_1 and after image1_3.
		string[] steps = { "", "window1_1", "image1_1", "window1_2", "image1_2", "window1_3", "image1_3", "window1_2",
			"image1_2", "window1_5", "image1_5", "window1_6", "image1_6", "window2", "button2", "window1_4" };
		for (int i = 0; i < steps.Length; i += 2)
		{
			if (steps[i] != "") Click(steps[i]);
			Engine.RunSeconds(3);
			foreach (string window in new[] { "window1_1", "window1_2", "window1_3", "window1_4", "window1_5", "window1_6", "window2" })
				Assert.Equal(window == steps[i + 1], On(window));
		}
		// The tutorial buys one BonusMoreRice, taking rice from 1000 to 600, and image1_4 ends it
		// in a level-2 game.
		Assert.Equal(600, Pref("score"));
		Assert.Equal(1, Pref("BonusMoreRiceCount"));
		Click("image1_4");
		Assert.Equal(2, Loaded());
	}
	#endregion

	#region rules
	[Fact]
	public void PhysicalReduceSpendsOnlyOnceTheShopTutorialIsDone()
	{
		// Before FristWindow1_5 is set, PhysicalReduce returns true but leaves label4 at 10. After
		// it is set, one is spent, and the label4 element shows 9.
		Assert.True(menu.PhysicalReduce());
		Assert.Equal(10, Pref("label4"));
		PlayerPrefs.SetInt("FristWindow1_5", 1);
		Assert.True(menu.PhysicalReduce());
		Assert.Equal(9, Pref("label4"));
		Assert.Equal("9", Shows("label4"));
	}

	[Fact]
	public void ASavedCountdownRestoresItsPointFirstAndNoneComesAboveTen()
	{
		// label4s 30 resumes a saved countdown: 27.5 s later 2 s remain, and 3 s more takes label4
		// from 5 to 6. At 10, another 150 seconds adds nothing, so the count stays at 10.
		PlayerPrefs.SetInt("label4", 5);
		PlayerPrefs.SetInt("label4s", 30);
		ReloadMenu();
		Engine.RunSeconds(27.5f);
		Assert.Equal("2s", Shows("label5"));
		Assert.Equal(5, Pref("label4"));
		Engine.RunSeconds(3);
		Assert.Equal(6, Pref("label4"));
		PlayerPrefs.SetInt("label4", 10);
		Engine.RunSeconds(150);
		Assert.Equal(10, Pref("label4"));
	}

	[Fact]
	public void GiftCycleGivesSevenDailyPrizesOnceADayHasPassed()
	{
		// Each day sets the last claim to yesterday so that a gift is due. GiftCount picks the
		// prize and wraps at 7, so day 7 becomes 0, shows day11 and pays 1 coin again.
		DateTime yesterday = DateTime.Now.AddDays(-1);
		int[] coins = { 1, 0, 1, 0, 2, 0, 3 };
		int[] rice = { 0, 1000, 0, 1500, 0, 2000, 0 };
		for (int day = 0; day < 8; day++)
		{
			PlayerPrefs.SetString("GiftString", yesterday.Year + "," + yesterday.Month + "," + yesterday.Day);
			PlayerPrefs.SetInt("GiftCount", day);
			PlayerPrefs.SetInt("coins", 0);
			PlayerPrefs.SetInt("score", 0);
			Click("MMGiftButton4");
			Assert.True(On("day" + (day % 7 + 1) + (day % 7 + 1)));
			Click("button13");
			Assert.Equal(coins[day % 7], Pref("coins"));
			Assert.Equal(rice[day % 7], Pref("score"));
		}
	}

	[Fact]
	public void LotteryRefusesBelowTwoCoinsAndChargesOnceASpin()
	{
		// With 1 coin a spin opens window7 and charges nothing. At 4 coins, a click followed by a
		// direct image_11_Click call during the spin charges only once, leaving 2. After 20
		// seconds image_11 is active again.
		PlayerPrefs.SetInt("coins", 1);
		Click("MMSettingsButton2", "image_11");
		Assert.True(On("window7"));
		Assert.Equal(1, Pref("coins"));
		PlayerPrefs.SetInt("coins", 4);
		Click("image_11");
		menu.image_11_Click(null);
		Assert.Equal(2, Pref("coins"));
		Engine.RunSeconds(20);
		Assert.False(iGUIElement.Find("image_11").passive);
	}

	[Fact]
	public void PriceTiersShowTheCurrencyAndMaxedItemsBuyNothing()
	{
		// Strength at count 3 costs 5 coins and shows the coin buy image. Skipjacks at 6 is maxed:
		// its price is hidden, it shows the maxed image, and a click spends no rice and leaves the
		// count at 6.
		PlayerPrefs.SetInt("BonusStrengthCount", 3);
		PlayerPrefs.SetInt("BonusSkipjacksCount", 6);
		Click("MMShopButton", "ShopNinjaButton", "Shop5IconButton");
		Assert.Equal("5", Shows("ShopPriceLabel"));
		Assert.Equal("shop_buy_button_coin_off", Shows("ShopMainIconBuyButton"));
		Click("ShopDoughnutsButton", "Shop2IconButton");
		Assert.Equal("Maxed", Shows("ShopBuyForMaxedLabel"));
		Assert.False(On("ShopPriceLabel"));
		Assert.Equal("shop_buy_button_maxed", Shows("ShopMainIconBuyButton"));
		Click("ShopMainIconBuyButton");
		Assert.Equal(1000, Pref("score"));
		Assert.Equal(6, Pref("BonusSkipjacksCount"));
	}
	#endregion
}
