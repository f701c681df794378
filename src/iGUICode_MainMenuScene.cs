/*
 * Runs the game's main menu: Start restores saved progress from PlayerPrefs, connects the store
 * and offer-wall callbacks, localizes the visible labels and starts looping coroutines that
 * animate buttons. Stamina is stored under the "label4" key. Every play button spends it through
 * PhysicalReduce, and powerUpdate, called from Update each frame, refills it against the static
 * countdownStartTime. The shop panel shares two indices: shopStatusButtonPressed picks the tab and
 * shopIconContainerButtonPressed picks the item. The tab and icon handlers set these before the
 * load…Item methods ask ShopScript for a price. "FristWindow…" flags move a chain of tutorial
 * windows forward, while a daily gift, a lottery wheel and payment callbacks credit coins, rice
 * score or stamina straight into PlayerPrefs.
 */
using System;
using System.Net.NetworkInformation;
using iGUI;
using UnityEngine;
using System.Collections;
using com.iGUISampleGame;
using Gpg;

public class iGUICode_MainMenuScene : MonoBehaviour {

	[HideInInspector] 
	public iGUIContainer container1;

	[HideInInspector] 
	public iGUIButton button66;

	[HideInInspector] 
	public iGUILoadingIndicator loadingIndicator1;

	public iGUIWindow window9;

	public iGUIImage MMShopButton1;
	public iGUIImage image66;
	public iGUIImage image7;
	public iGUIImage image8;
	public iGUIImage image9;



	[HideInInspector] 
	public iGUIImage image6;

	[HideInInspector] 
	public iGUITextfield textfield1;

	[HideInInspector] 
	public iGUILabel label3;

	public iGUILabel label4;
	public iGUILabel label5;
	public iGUILabel label6;

	[HideInInspector] 
	public iGUIButton MMStoryButton;
	public iGUIButton MMGiftButton1;
	public iGUIButton MMGiftButton2;
	public iGUIButton MMGiftButton3;
	public iGUIButton MMGiftButton4;

	public iGUIButton button15;
	public iGUIButton button14;
	
	public iGUIButton button13;
	public iGUIButton button12;
	public iGUIButton button11;
	public iGUIButton button10;
	public iGUIButton button9;
	public iGUIButton button8;
	public iGUIButton button7;
	public iGUIButton button6;

	[HideInInspector] 
	public iGUIButton button5;

	[HideInInspector] 
	public iGUIImage image5;

	[HideInInspector] 
	public iGUILabel label2;

	[HideInInspector] 
	public iGUIButton button4;

	[HideInInspector] 
	public iGUIButton button3;

	[HideInInspector] 
	public iGUIImage image4;

	[HideInInspector] 
	public iGUIButton button2;

	[HideInInspector] 
	public iGUILabel label1;

	[HideInInspector] 
	public iGUIButton button1;

	[HideInInspector] 
	public iGUIImage image2;

	[HideInInspector] 
	public iGUIWindow window1;

	public iGUIWindow window2;
	public iGUIWindow window3;
	public iGUIWindow window4;
	public iGUIWindow window5;
	public iGUIWindow window6;
	public iGUIWindow window7;
	public iGUIWindow window8;
	public iGUIWindow window1_1;
	public iGUIWindow window1_2;
	public iGUIWindow window1_3;
	public iGUIWindow window1_4;
	public iGUIWindow window1_5;
	public iGUIWindow window1_6;

	public iGUIImage image1_1;
	public iGUIImage image1_2;
	public iGUIImage image1_3;
	public iGUIImage image1_4;
	public iGUIImage image1_5;
	public iGUIImage image1_6;

	public iGUIImage image11;
	public iGUIImage image22;
	public iGUIImage image33;
	public iGUIImage image44;
	public iGUIImage image55;
	public iGUIImage image666;

	[HideInInspector] 
	public iGUIImage image1;
	public iGUIImage image3;

	[HideInInspector] 
	public iGUILabel MMStoryLabel;
	public iGUILabel MMSurvivalLabel;
	public iGUILabel MMShopLabel;

	public iGUIButton MMSurvivalButton;

	public iGUILoadingIndicator LoadingIndicator;

	public iGUIImage PurchaseActivityImage;


	public iGUILabel Purchase10CoinsLabel;
	public iGUILabel Purchase40CoinsLabel;
	public iGUILabel Purchase150CoinsLabel;
	public iGUILabel Purchase440CoinsLabel;
	public iGUILabel Purchase75000RiceLabel;
	public iGUILabel Purchase5000RiceLabel;
	public iGUILabel Purchase20000RiceLabel;
	public iGUILabel Purchase220000RiceLabel;

	public iGUILabel Purchase10CoinsLabelOnBut;
	public iGUILabel Purchase40CoinsLabelOnBut;
	public iGUILabel Purchase150CoinsLabelOnBut;
	public iGUILabel Purchase400CoinsLabelOnBut;
	public iGUILabel Purchase5000RiceLabelOnBut;
	public iGUILabel Purchase20000RiceLabelOnBut;
	public iGUILabel Purchase75000RiceLabelOnBut;
	public iGUILabel Purchase220000RiceLabelOnBut;

	public iGUILabel SettingsTitleLabel;
	public iGUILabel SettingsSoundLabel;
	public iGUILabel SettingsMusicSwitchLabel;
	public iGUILabel SettingsVibrationMusicLabel;

	public iGUIWindow MainWindow;
	public iGUIContainer StoryContainer;
	public iGUIContainer FullScreenStoryContainer;
	public iGUIContainer MMContainer;

	public iGUIContainer ShopContainer;
	public iGUIImage ShopHeroShadowImage;
	public iGUIImage ShopMainIconImage;
	
	public iGUIButton ShopHeroButton;
	public iGUIButton ShopMasteryButton;
	public iGUIButton ShopNinjaButton;

	public iGUIContainer PurchaseContainer;
	public iGUIButton ShopMainIconBuyButton;
	public iGUILabel ShopCoinsCountLabel;
	public iGUILabel ShopRiceCountLabel;
	public iGUIImage ShopMainIconProgressImage;
	public iGUILabel ShopDoughnutsTabLabel;
	public iGUILabel ShopNinjaTabLabel;
	public iGUILabel ShopMasteryTabLabel;
	public iGUILabel ShopSkinsTabLabel;
	public iGUILabel ShopMainMenuLabel;
	public iGUILabel ShopNameDescriptionLabel;
	public iGUILabel ShopTextDescriptionLabel;
	public iGUILabel ShopBuyForMaxedLabel;
	public iGUILabel ShopPriceLabel;
	public iGUILabel ShopBuyForLabel;

	public iGUILabel ShopHeroNameGentlenyam;
	public iGUILabel ShopHeroNameNyamclaus;
	public iGUILabel ShopHeroNameRobonyam;
	public iGUILabel ShowPurchaseContainerLabel;
	public iGUILabel ShopFreeCoinsLabel;
	public iGUILabel FullStoryCloseLabel;

	public iGUIContainer Shop1IconConteiner;
	public iGUIContainer Shop2IconConteiner;
	public iGUIContainer Shop3IconConteiner;
	public iGUIContainer Shop4IconConteiner;
	public iGUIContainer Shop5IconConteiner;
	public iGUIContainer Shop6IconConteiner;
	public iGUIContainer ShopMastery1IconConteiner;
	public iGUIContainer ShopMastery2IconConteiner;
	public iGUIContainer ShopMastery4IconConteiner;
	public iGUIContainer ShopMastery5IconConteiner;
	public iGUIContainer ShopHeroConteiner;

	public iGUIImage ShopDoughnutsImage;
	public iGUIImage ShopNinjaImage;
	public iGUIImage ShopMasteryImage;
	public iGUIImage ShopHeroImage;

	public iGUIImage Shop1IconCountSelectionImage;
	public iGUIImage Shop1IconImage;
	public iGUIImage Shop1IconSelectionImage;

	public iGUIImage Shop2IconCountSelectionImage;
	public iGUIImage Shop2IconImage;
	public iGUIImage Shop2IconSelectionImage;

	public iGUIImage Shop3IconCountSelectionImage;
	public iGUIImage Shop3IconImage;
	public iGUIImage Shop3IconSelectionImage;

	public iGUIImage Shop4IconCountSelectionImage;
	public iGUIImage Shop4IconImage;
	public iGUIImage Shop4IconSelectionImage;

	public iGUIImage Shop5IconCountSelectionImage;
	public iGUIImage Shop5IconImage;
	public iGUIImage Shop5IconSelectionImage;

	public iGUIImage Shop6IconCountSelectionImage;
	public iGUIImage Shop6IconImage;
	public iGUIImage Shop6IconSelectionImage;

	public iGUIImage ShopMastery1IconCountSelectionImage;
	public iGUIImage ShopMastery1IconSelectionImage;
	public iGUIImage ShopMastery2IconSelectionImage;
	public iGUIImage ShopMastery4IconSelectionImage;
	public iGUIImage ShopMastery5IconSelectionImage;
	public iGUIContainer ShopMasteryConteiner;
	public iGUILabel ShopJetPackCountLabel;
	public iGUIContainer GameOverContainer;

	[HideInInspector] 
	public iGUIContainer SettingsContainer;

	[HideInInspector] 
	public iGUIButton SettingsMusicButton;

	[HideInInspector] 
	public iGUIButton SettingsSoundButton;

	[HideInInspector] 
	public iGUIButton SettingsVibrationButton;

	[HideInInspector] 
	public iGUIImage SettingsMusicButtonImage;

	[HideInInspector] 
	public iGUIImage SettingsSoundButtonImage;

	[HideInInspector] 
	public iGUIImage SettingsVibrationButtonImage;

	[HideInInspector] 
	public iGUIButton StoryButton;

	public iGUIButton StoryLeftButton;
	public iGUIButton StoryRightButton;
	public iGUIButton StoryHistoryImageButton;
	public iGUIButton ShopFreeCoins;
	/// <summary>
	/// Selected page of the small story carousel. StoryRightButton_Click and StoryLeftButton_Click
	/// keep it within 0..4 and pass it to showStoryImage.
	/// </summary>
	public int storyLineImageIndex;

	public iGUIButton FullStoryButton;
	public iGUIButton FullStoryLeftButton;
	public iGUIButton FullStoryRightButton;
	public iGUIImage FullStoryHistoryImage;

	public iGUIButton ServivalButton;

	[HideInInspector] 
	public iGUIButton ShopButton;

	[HideInInspector] 
	public iGUIButton SettingsButton;
	[HideInInspector] 
	public iGUIContainer LoadingContainer;
	public iGUIImage day1;
	public iGUIImage day11;
	public iGUIImage day2;
	public iGUIImage day22;
	public iGUIImage day3;
	public iGUIImage day33;
	public iGUIImage day4;
	public iGUIImage day44;
	public iGUIImage day5;
	public iGUIImage day55;
	public iGUIImage day6;
	public iGUIImage day66;
	public iGUIImage day7;
	public iGUIImage day77;
	public iGUIImage MMPlashkaImage2;
	public iGUIButton StoryLineButton;

	[HideInInspector] 
	public iGUIImage StoryHistoryImage;



	/// <summary>
	/// Set in Awake and returned by getInstance. PhysicalReduce uses it to reach the menu's warning
	/// window, and other scripts can reach this menu without a scene search.
	/// </summary>
	private static iGUICode_MainMenuScene instance;
	public Texture2D imageTexture;
	/// <summary>
	/// Static reference assigned in Start from ShopScript.getInstance(). Every price lookup and
	/// purchase in the shop handlers goes through it, so Start assigns it before it can call
	/// MMShopButton_Click.
	/// </summary>
	private static ShopScript _shop;

	private bool isSurivalEnabled;


	/// <summary>
	/// These three flags make each panel's localization block run only once per scene instance;
	/// later openings reuse the text already set.
	/// </summary>
	private bool _isShopLocalization;
	private bool _isSettingsLocalization;
	private bool _isPurchaseLocalization;

	public iGUIRoot root1;

	/// <summary>
	/// Store product whose credit onMarketPurchased should apply. Every store callback resets it to
	/// NoPurchase, so a stray success event with no pending type only logs.
	/// </summary>
	private PurchasedType _purchasedType;
	
	/// <summary>
	/// Launch counter under "galrafen_frist", incremented once per Start; isFristGame reports true
	/// only when it equals 1.
	/// </summary>
	private int startCount;
	
	
	public iGUIButton MMSettingsButton2;

	/// <summary>
	/// Seconds left on a stamina countdown saved by button10_09_Click under "label4s". Start loads
	/// it, and powerUpdate counts it down before switching to the regular 150-second cycle.
	/// </summary>
	public int times;
	/// <summary>
	/// Whole seconds until the next stamina point, recomputed every frame by powerUpdate;
	/// button10_09_Click saves it on quit.
	/// </summary>
	public int endTime;

	//增量时间
	public static float countdownStartTime;

	public static float updateTimes;
	private const string purchase5000rice = "com.melvifen.ninjatoss.purchase5000rice";
	private const string purchase20000rice = "com.melvifen.ninjatoss.purchase20000rice";
	private const string purchase75000rice = "com.melvifen.ninjatoss.purchase75000rice";
	private const string purchase220000rice = "com.melvifen.ninjatoss.purchase220000rice";
	private const string purchase10coins = "com.melvifen.ninjatoss.purchase10coins";
	private const string purchase40coins = "com.melvifen.ninjatoss.purchase40coins";
	private const string purchase150coins = "com.melvifen.ninjatoss.purchase150coins";
	private const string purchase440coins = "com.melvifen.ninjatoss.purchase440coins";



	private string keyGoogle = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	private float fixedTime =  1200f; // 20分钟
	/// <summary>
	/// Seconds the warning text in label6 has been visible; Update clears the text once this
	/// reaches 2.
	/// </summary>
	private float messageTime;
	//体力
	public iGUILabel m_NumCount;
	//+体力
	public iGUILabel m_PlusPhysical;
	public iGUIImage fg;
	//第一界面黑屏图片
	public iGUIImage image222;
	//提示窗口
	public iGUIWindow window10;
	public iGUIButton button_two;
	//图片选择标识
	public static int backgound = 0;

	public iGUILabel content1;
	public iGUILabel content2;
	public iGUILabel content22;
	public iGUILabel content3;
	public iGUILabel content33;
	/// <summary>
	/// Page 0..4 of the full-screen story. UpdateImageView loads "MainMenu/image17_&lt;page&gt;"
	/// for it and sets which arrows are enabled.
	/// </summary>
	private int StoryIndex;
	public iGUIButton FullStoryCloseButton;
	/// <summary>
	/// Folder prefix for fullStroryImageUpdate, which appends "&lt;story&gt;.&lt;image&gt;" to
	/// build a Resources path.
	/// </summary>
	private string FullStoryImagesPath = "helpAndTutorial/all_storys/";
	/// <summary>
	/// Shop tab: 1 doughnut bonuses, 2 ninja bonuses, 3 mastery, 4 hero skins. cleanTopBarMenu sets
	/// it to 0, and each tab handler then sets it again, so it must be assigned after that call.
	/// </summary>
	public int shopStatusButtonPressed = 1;
	/// <summary>
	/// Item slot inside the current tab. Together with shopStatusButtonPressed it is the key passed
	/// to ShopScript.getPrice and buyItem.
	/// </summary>
	public int shopIconContainerButtonPressed = 1;
	public iGUIContainer Container_1;
	public iGUIContainer Container_2;
	public iGUIContainer Container_3;
	public iGUIContainer Container_4;
	public iGUIImage im;
	public iGUIImage handle;


	public int fullStoryLineImageIndex = 1;
	/// <summary>
	/// Phase flag for SpinWheel's first, slow phase; StartRotation sets it to true again before
	/// each spin.
	/// </summary>
	private bool first = true;

	public iGUIWindow LotteryWindow;
	public iGUIImage image_1;
	public iGUIImage image_2;
	public iGUIImage image_3;
	public iGUIImage image_5;
	public iGUIImage image_6;
	public iGUIImage image_8;
	public iGUIImage image_9;
	public iGUIButton image_11;
	public iGUIButton LotteryClose;
	/// <summary>
	/// Accumulated wheel angle in degrees. Each step adds 20, and the image is set to the angle
	/// modulo 360.
	/// </summary>
	private float rotation;
	/// <summary>
	/// Flags for the second, third and fourth spin phases. Each phase loop clears its own flag and
	/// raises the next one when its step count is reached.
	/// </summary>
	private bool second, third, four;
	/// <summary>
	/// Step counter shared by all four spin phases. Each phase sets it back to 0 when it ends, so
	/// the next phase starts counting from zero.
	/// </summary>
	private int count = 0;
	/// <summary>
	/// Step count for the fast phase, chosen by StartRotation from the prize table; it decides
	/// where the wheel stops.
	/// </summary>
	private int fastSpinSteps;

	/// <summary>
	/// Prize index 0..5 drawn in StartRotation. SpinWheel reads it after the wheel stops to pick
	/// the reward and the image to pulse.
	/// </summary>
	private int index = 0;

	public iGUIWindow window88;

	private bool isMMGiftButton1 = true;
	private bool isMMGiftButton2 = true;
	private bool isMMGiftButton3 = true;
	private bool isMMGiftButton4 = true;

	/// <summary>
	/// Lottery lock: image_11_Click only starts a spin while it is true, clears it when a spin
	/// begins, and StartScaleAnimImage restores it after the prize animation.
	/// </summary>
	private static bool reStarat = true;

	/// <summary>
	/// Runs before any Start, so getInstance already returns this menu when other objects start. It
	/// also caps the frame rate at 20.
	/// </summary>
	void Awake () {
		instance = this;
		Application.targetFrameRate = 20;
	}

	// Use this for initialization
	void Start ()
	{
		// Scene start-up. The order matters: _shop is assigned before the possible
		// MMShopButton_Click, and the store is initialized before its events are subscribed.
		StartCoroutine(StartHandle());
		//调整英雄回复速率
		if(PlayerPrefs.GetInt("galrafen_model")!=2){
			int BonusThunderAttackCount = PlayerPrefs.GetInt("BonusThunderAttackCount");
			if(BonusThunderAttackCount<=4){
				PlayerPrefs.SetInt("BonusThunderAttackCount",4);
			}else{
				PlayerPrefs.SetInt("BonusThunderAttackCount",BonusThunderAttackCount);
			}
		}


		// Stamina count shown from "label4". The countdown label5 starts empty, which
		// PhysicalReduce reads as "no countdown shown yet".
		label4.label.text = PlayerPrefs.GetInt("label4")+"";
		label5.label.text = "";

		// The stamina badge is visible only while stamina is above zero; Update repeats this check
		// every frame.
		if(PlayerPrefs.GetInt("label4")==0){
			MMPlashkaImage2.enabled = false;
		}else{
			MMPlashkaImage2.enabled = true;
		}


		// Counts launches; on the very first launch the stored value becomes 1.
		startCount = PlayerPrefs.GetInt("galrafen_frist");
		startCount = startCount + 1;
		PlayerPrefs.SetInt("galrafen_frist",startCount);

		root1.dynamicFontResizing = true;
		_shop = ShopScript.getInstance();
		// Another scene can ask for the shop to open directly. The request is cleared first so it
		// fires once, and it runs after _shop is set because the shop loaders call _shop.getPrice.
		if(PlayerPrefs.GetString("MainMenuLoad")=="Shop"){
			PlayerPrefs.SetString("MainMenuLoad","MainMenu");
			
			MMShopButton_Click(null);
		}
		// When "StartsUseCount" is exactly 1, all effects are switched on and the intro story is
		// shown unless FullStoryCloseButton_Click has already stored "FullScreenStoryContainer".
		// The close button stays hidden until UpdateImageView reaches the last page.
		if(PlayerPrefs.GetInt("StartsUseCount")==1){
			EffectsManager.Instance.IsMusicEnabled = true;
			EffectsManager.Instance.IsSoundEnabled = true;
			EffectsManager.Instance.IsVibrationEnabled = true; ;

			if(PlayerPrefs.GetInt("FullScreenStoryContainer")==0){
				StoryIndex = 0;
				FullScreenStoryContainer.enabled = true;
				FullStoryRightButton.enabled = true;
				FullStoryLeftButton.enabled = false;
				FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_0") as Texture2D;
				FullStoryCloseButton.enabled = false;
			}
		}else{
			FullScreenStoryContainer.enabled = false;
		}


		_isSettingsLocalization = false;
		_isPurchaseLocalization = false;

		// Initializes the in-app store with the asset list, then attaches the purchase, error and
		// cancel handlers that settle _purchasedType.
		com.soomla.unity.StoreController.Initialize(new com.soomla.unity.StoreAssets());

		com.soomla.unity.Events.OnMarketPurchase += onMarketPurchased;
		com.soomla.unity.Events.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
		com.soomla.unity.Events.OnMarketPurchaseCancelled += onMarketCancelled;
		// Attaches the Unity thread to the JVM before the plugin calls below go through JNI on
		// Android.
		AndroidJNI.AttachCurrentThread();
		TapjoyPlugin.EnableLogging(true);

		// Connects the offer wall, asks for the current point balance and requests a display ad;
		// points reported later reach HandleTapPointsEarned only after FreeCoinsButton_Click
		// subscribes it.
		TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		TapjoyPlugin.GetTapPoints();

		TapjoyPlugin.GetDisplayAd();

		// Menu music starts only when a network interface is reported available.
		if(NetworkInterface.GetIsNetworkAvailable()){
			EffectsManager.Instance.MusicSource[0].Play(EffectsManager.Instance.AudioClips.MainMenuAudio, true);
		}

		// Makes the survival label and button respond to taps again.
		MMSurvivalLabel.passive = false;
		MMSurvivalButton.passive = false;



		// Each label gets its localized text before FontsManager sizes it, so every pair keeps
		// this order.
		MMStoryLabel.label.text = LocalizationManager.Instance.GetTextByTag("storyButton");
		FontsManager.Instance.CalculateFontSize(MMStoryLabel);

		MMSurvivalLabel.label.text = LocalizationManager.Instance.GetTextByTag("survivalButton");
		FontsManager.Instance.CalculateFontSize(MMSurvivalLabel);

		MMShopLabel.label.text = LocalizationManager.Instance.GetTextByTag("shopButton");
		FontsManager.Instance.CalculateFontSize(MMShopLabel);

		FullStoryCloseLabel.label.text = LocalizationManager.Instance.GetTextByTag("closeButton");
		FontsManager.Instance.CalculateFontSize(FullStoryCloseLabel);

		// Speeds up game time by half. Every WaitForSeconds animation here runs in scaled time, so
		// a 0.3 s wait lasts 0.2 s of real time, while powerUpdate's realtimeSinceStartup clock is
		// unaffected.
		Time.timeScale = 1.5f;
		EffectsManager.Instance.Mute(false);
		// Starts sign-in to the Play Games services used later by SettingsLeaderbordsButton_Click.
		Gpg.Game.SignIn();

		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the menu is open.
		Screen.sleepTimeout=-1;
		// A value of 1 asks for the shop to be shown on arrival. It is set to 2 so this happens
		// once, and the shop is then localized and shown without selecting a tab or item as
		// MMShopButton_Click does.
		if(PlayerPrefs.GetInt("PauseShopButton")==1){
			PlayerPrefs.SetInt("PauseShopButton",2);

			if(!_isShopLocalization){
				ShopHeroNameGentlenyam.label.text = LocalizationManager.Instance.GetTextByTag("gentlenyamName");
				FontsManager.Instance.CalculateFontSize(ShopHeroNameGentlenyam);
				ShopHeroNameNyamclaus.label.text = LocalizationManager.Instance.GetTextByTag("nyamclausName");
				FontsManager.Instance.CalculateFontSize(ShopHeroNameNyamclaus);
				ShopHeroNameRobonyam.label.text = LocalizationManager.Instance.GetTextByTag("robonyamName");
				FontsManager.Instance.CalculateFontSize(ShopHeroNameRobonyam);

				FontsManager.Instance.CalculateFontSize(ShopCoinsCountLabel);
				FontsManager.Instance.CalculateFontSize(ShopRiceCountLabel);

				ShopDoughnutsTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("doughnutsTabName");
				FontsManager.Instance.CalculateFontSize(ShopDoughnutsTabLabel);
				ShopNinjaTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("ninjaTabName");
				FontsManager.Instance.CalculateFontSize(ShopNinjaTabLabel);
				ShopMasteryTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("masteryTabName");
				FontsManager.Instance.CalculateFontSize(ShopMasteryTabLabel);
				ShopSkinsTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("skinsTabName");
				FontsManager.Instance.CalculateFontSize(ShopSkinsTabLabel);
				
				ShopBuyForLabel.label.text = LocalizationManager.Instance.GetTextByTag("buyForButton");
				FontsManager.Instance.CalculateFontSize(ShopBuyForLabel);
				ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("maxedButton");
				FontsManager.Instance.CalculateFontSize(ShopBuyForMaxedLabel);

				ShopMainMenuLabel.label.text = LocalizationManager.Instance.GetTextByTag("mainMenuButton_1");
				FontsManager.Instance.CalculateFontSize(ShopMainMenuLabel);

				FontsManager.Instance.CalculateFontSize(ShopNameDescriptionLabel);
				FontsManager.Instance.CalculateFontSize(ShopTextDescriptionLabel);
				FontsManager.Instance.CalculateFontSize(ShopPriceLabel);

				FontsManager.Instance.CalculateFontSize(ShopJetPackCountLabel);

				FontsManager.Instance.CalculateFontSize(content1);
				FontsManager.Instance.CalculateFontSize(content2);
				FontsManager.Instance.CalculateFontSize(content22);
				FontsManager.Instance.CalculateFontSize(content3);
				FontsManager.Instance.CalculateFontSize(content33);
				
				FontsManager.Instance.CalculateFontSize(label4);
				FontsManager.Instance.CalculateFontSize(label5);
				
				ShowPurchaseContainerLabel.label.text = LocalizationManager.Instance.GetTextByTag("freeButtonName_2");
				FontsManager.Instance.CalculateFontSize(ShowPurchaseContainerLabel);

				ShopFreeCoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("freeButtonName_1");
				FontsManager.Instance.CalculateFontSize(ShopFreeCoinsLabel);

				_isShopLocalization = true;
			}
			
			ShopContainer.enabled = true;
			ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
			ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");

			// The window2 offer appears only after the window1_4 tutorial step has been marked
			// done and before the offer itself has been settled.
			if(PlayerPrefs.GetInt("FristWindow2")==0&&PlayerPrefs.GetInt("FristWindow1_4")==1){
				window2.enabled = true;
			}

			window1.enabled = false;
			image1.enabled = false;			
		}

		// These looping animations run for the life of this component; none of them ever stops
		// itself.
		StartCoroutine(ShowGiftBackgroundView(MMGiftButton3));
		StartCoroutine(ShowGiftView(MMGiftButton1));
		StartCoroutine(ShowGiftView(MMGiftButton2));
		StartCoroutine(ShowShopButtonView());
		StartCoroutine(ShowWheelButtonView());

		// Loads any countdown saved on quit, and restarts the regeneration clock from now so
		// powerUpdate measures elapsed seconds from scene start.
		times = PlayerPrefs.GetInt("label4s");
		//增量时间
		countdownStartTime = Time.realtimeSinceStartup;

	}

	/// <summary>
	/// Cycles the button through three background textures with 0.2 s between frames and a 1 s
	/// hold, a 1.6 s loop in game time, about 1.07 s real at timeScale 1.5.
	/// </summary>
	private IEnumerator ShowGiftBackgroundView(iGUIButton button)
	{
		while (true)
		{
			yield return new WaitForSeconds(0.2f);
			button.style.normal.background = Resources.Load("MainMenu/image13") as Texture2D;
			yield return new WaitForSeconds(0.2f);
			button.style.normal.background = Resources.Load("MainMenu/image13_1") as Texture2D;
			yield return new WaitForSeconds(0.2f);
			button.style.normal.background = Resources.Load("MainMenu/image13_2") as Texture2D;
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Toggles the lottery button between two textures every 0.3 s of game time.
	/// </summary>
	private IEnumerator ShowWheelButtonView()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.3f);
			MMSettingsButton2.style.normal.background = (Resources.Load("MainMenu/002") as Texture2D);
			yield return new WaitForSeconds(0.3f);
			MMSettingsButton2.style.normal.background = (Resources.Load("MainMenu/001") as Texture2D);
		}
	}

	//体力减少
	public bool PhysicalReduce(){
		// Spends one stamina point if any is left. A tap is charged only after "FristWindow1_5" is
		// set, so plays during the tutorial are free. Returns false after showing a warning when
		// stamina is 0.
		int label_hp = PlayerPrefs.GetInt ("label4");
		// Example: with "label4" at 3 and the tutorial flag set, the value becomes 2, label4 shows
		// "2" and the method returns true.
		if (label_hp > 0) {
			if(PlayerPrefs.GetInt("FristWindow1_5")==1){
				PlayerPrefs.SetInt ("label4", label_hp-1);
				label4.label.text = (label_hp-1)+"";
			}

			// An empty countdown label means no timer was running, so regeneration starts counting
			// from this play.
			if(label5.label.text.Equals("")){
				countdownStartTime = Time.realtimeSinceStartup;
			}
			
			
			
			return true;
		} else {
			// The warning goes to whichever scene controller exists, this menu or the in-game
			// iGUICode_scene, so the check works from both.
			if(iGUICode_MainMenuScene.getInstance()!=null){
				iGUICode_MainMenuScene.getInstance().label6.label.text = "体力值不足";
				iGUICode_MainMenuScene.getInstance().window7.enabled = true;
			}
			
			if(iGUICode_scene.getInstance()!=null){
				iGUICode_scene.getInstance().label5.label.text = "体力值不足";
				iGUICode_scene.getInstance().window7.enabled = true;
			}
			
			return false;
		}
	}
	// Update is called once per frame
	void Update () {
		// Per frame: keeps the stamina badge in step with the stored stamina, expires the warning
		// text and advances stamina regeneration.
		if(PlayerPrefs.GetInt("label4")==0){
			MMPlashkaImage2.enabled = false;
		}else{
			MMPlashkaImage2.enabled = true;
		}

		if (!label6.label.text.Equals ("")) {
			// deltaTime is scaled by timeScale 1.5, so the 2-second limit passes after about 1.33
			// real seconds.
			messageTime += Time.deltaTime;
			if (messageTime >= 2) {
				label6.label.text = "";
				messageTime = 0;
			}
		}
		powerUpdate ();
	}
	
	/// <summary>
	/// Adds one stamina point each time a countdown ends, and stops entirely once stamina reaches
	/// 10. The countdown uses real time since countdownStartTime.
	/// </summary>
	public void powerUpdate(){
		if (PlayerPrefs.GetInt ("label4") >= 10) {
			return;
		}
		// A countdown saved on quit is finished first. Example: times 30 hits 0 at 30 s elapsed;
		// countdownStartTime is not reset, so the 150-second branch then shows 120 s until the
		// next point.
		if(times>0){
			// The int cast truncates toward zero, so endTime stays 0 for about a second. The first
			// frame at 0 sets times to 0, which moves later frames to the other branch, so only
			// one point is added.
			endTime = (int)(times - (Time.realtimeSinceStartup - countdownStartTime));
			if(endTime==0){
				times = 0;
				//增量时间
				PlayerPrefs.SetInt("label4s",0);

				PlayerPrefs.SetInt ("label4", PlayerPrefs.GetInt ("label4") + 1);
			}

			label4.label.text = ""+PlayerPrefs.GetInt("label4");
			
			
			if(endTime == 0){
				label5.label.text="";
			}else{
				label5.label.text = ""+endTime+"s";
			}
		}else{
			// Regular 150-second cycle. Example: countdownStartTime 100 and now 160 give 150 - 160
			// + 100 = 90, shown as "90s".
			endTime = (int)(150 - Time.realtimeSinceStartup + countdownStartTime);
			// The first frame where endTime reads 0 resets the clock, so the next frame computes
			// about 150 again and the point is added only once.
			if(endTime==0){
				if (PlayerPrefs.GetInt ("label4") < 10) {
					countdownStartTime = Time.realtimeSinceStartup;
				}
				PlayerPrefs.SetInt ("label4", PlayerPrefs.GetInt ("label4") + 1);
			}
			label4.label.text = ""+PlayerPrefs.GetInt("label4");
			
			
			if(endTime == 0){
				label5.label.text="";
			}else{
				label5.label.text = ""+endTime+"s";
			}
		
		
		}
		
	}



	/// <summary>
	/// 体力
	/// </summary>
	private void InitPhysical ()
	{
		// Reads a separate stamina pair stored as the string "m_NumCount" and the int
		// "m_PlusPhysical". An empty string on first run is replaced with "10". A non-numeric
		// stored value makes int.Parse throw.
		string numCount = PlayerPrefs.GetString ("m_NumCount");
		if (numCount.Equals ("")) {
			PlayerPrefs.SetString ("m_NumCount", "10");
			m_NumCount.label .text = "10/10";
			print("First intall...m_NumCount  : 10/10");
		} else {
			m_NumCount.label .text = numCount + "/10";
			print("MorE intall...");
			// The fg image is hidden when the stored count is 0.
			if (int.Parse(numCount)==0){
				fg.enabled = false;
			}
		}
		
		int plusPhysical = PlayerPrefs.GetInt ("m_PlusPhysical");
		if (plusPhysical == 0) {
			m_PlusPhysical.label.text = "";
		} else {
			m_PlusPhysical.label.text =  "+"+plusPhysical;
		}
	}
	
	/// <summary>
	/// 每局游戏体力快耗尽使用
	/// </summary>
	private void OnStartGame ()
	{
		// Bonus points in "m_PlusPhysical" are spent before the base count. At 0 with no bonus
		// nothing is deducted, and only a negative count opens window7.
		int numCount = int.Parse(PlayerPrefs.GetString ("m_NumCount"));
		int plusPhysical = PlayerPrefs.GetInt ("m_PlusPhysical");
		if (numCount < 0) {
			print("");
			window7.enabled = true;
			return;
		}
		if (plusPhysical > 0) {
			plusPhysical -- ;
			PlayerPrefs.SetInt ("m_PlusPhysical", plusPhysical);
		}
		else if (numCount > 0) {
					PlayerPrefs.SetString ("m_NumCount", ((numCount - 1) + ""));
			
		}
	}
	
	//隐藏掉原本的视图
	private void initImageView(int index){
		// Hides all seven day markers and then shows the one for index 0..6. Any other index, such
		// as the -1 that (0 - 1) % 7 gives in C#, leaves all of them hidden.
		day11.enabled = false;
		day22.enabled = false;
		day33.enabled = false;
		day44.enabled = false;
		day55.enabled = false;
		day66.enabled = false;
		day77.enabled = false;
		
		switch (index) {
		case 0:
			day11.enabled=true;
			break;
			
		case 1:
			day22.enabled=true;
			break;
			
		case 2:
			day33.enabled=true;
			break;
			
		case 3:
			day44.enabled=true;
			break;
			
		case 4:
			day55.enabled=true;
			break;
			
		case 5:
			day66.enabled=true;
			break;
			
		case 6:
			day77.enabled=true;
			break;
		}
	}
	
	
	/// <summary>
	/// Cycles the shop button through four frames, 0.3 s apart in game time.
	/// </summary>
	private IEnumerator ShowShopButtonView()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.3f);
			MMShopButton1.image = Resources.Load("MainMenu/1-1") as Texture2D;
			yield return new WaitForSeconds(0.3f);
			MMShopButton1.image = Resources.Load("MainMenu/1-2") as Texture2D;
			yield return new WaitForSeconds(0.3f);
			MMShopButton1.image = Resources.Load("MainMenu/1-3") as Texture2D;
			yield return new WaitForSeconds(0.3f);
			MMShopButton1.image = Resources.Load("MainMenu/1-4") as Texture2D;
		}
	}

	
	/// <summary>
	/// Pulses the button scale 1 → 0.9 → 0.8 → 0.9 → 1 in 0.1 s steps. ShowGiftView1 to
	/// ShowGiftView3 repeat the same loop.
	/// </summary>
	private IEnumerator ShowGiftView(iGUIButton button)
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.8f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
		}
	}
	
	private IEnumerator ShowGiftView1(iGUIButton button)
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.8f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
		}
	}
	
	
	private IEnumerator ShowGiftView2(iGUIButton button)
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.8f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
		}
	}
	
	private IEnumerator ShowGiftView3(iGUIButton button)
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.8f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(0.9f);
			yield return new WaitForSeconds(0.1f);
			button.setScale(1f);
		}
	}

	
	/// <summary>
	/// Records that the dark intro image was seen, so ShowWindow2 shows the normal buttons from
	/// then on.
	/// </summary>
	public void image222_Click(iGUIImage caller)
	{
		PlayerPrefs.SetInt("FristImageView",1);
		this.image222.enabled = false;
		this.button1.enabled = true;
		this.button2.enabled = true;
		this.image2.enabled = true;
	}
	
	/// <summary>
	/// After 0.7 s shows window2. On first sight it covers the window with image222 and hides the
	/// two buttons until image222_Click.
	/// </summary>
	private IEnumerator ShowWindow2(){
		yield return new WaitForSeconds(0.7f);
		if(PlayerPrefs.GetInt("FristImageView")==0){
			this.image222.enabled = true;
			this.button1.enabled = false;
			this.button2.enabled = false;
			this.image2.enabled = false;
		}else{
			this.image222.enabled = false;
			this.button1.enabled = true;
			this.button2.enabled = true;
			this.image2.enabled = true;
		}
		window2.enabled = true;
	}
	
	/// <summary>
	/// Returns the menu set in Awake, or null if none has awakened yet; PhysicalReduce checks for
	/// null before use.
	/// </summary>
	public static iGUICode_MainMenuScene getInstance(){
		return instance;
	}
	
	/// <summary>
	/// Hides the main window and shows the loading container.
	/// </summary>
	public void showLoadingView(){

			MainWindow.enabled = false;
			LoadingContainer.enabled = true;

	}

	/// <summary>
	/// Opens the full-screen story at page 0 with only the right arrow enabled.
	/// </summary>
	public void MMStoryLineButton_Click(iGUIButton caller)
	{
		print("story line button click");

		StoryIndex = 0;
		FullScreenStoryContainer.enabled = true;
		FullStoryRightButton.enabled = true;
		FullStoryLeftButton.enabled = false;
		FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_0") as Texture2D;
	}

	/// <summary>
	/// Localizes the settings labels the first time only, then refreshes the three checkboxes from
	/// PlayerPrefs on every opening.
	/// </summary>
	public void MMSettingsButton_Click(iGUIButton caller)
	{
		print("MMSettingsButton_Click");
		if (!_isSettingsLocalization)
		{

			SettingsTitleLabel.label.text = LocalizationManager.Instance.GetTextByTag("settingsScreenName");
			FontsManager.Instance.CalculateFontSize(SettingsTitleLabel);
			SettingsSoundLabel.label.text = LocalizationManager.Instance.GetTextByTag("soundSwitchName");
			FontsManager.Instance.CalculateFontSize(SettingsSoundLabel);
			SettingsMusicSwitchLabel.label.text = LocalizationManager.Instance.GetTextByTag("misicSwitchName");
			FontsManager.Instance.CalculateFontSize(SettingsMusicSwitchLabel);
			SettingsVibrationMusicLabel.label.text = LocalizationManager.Instance.GetTextByTag("vibroSwitchName");
			FontsManager.Instance.CalculateFontSize(SettingsVibrationMusicLabel);

			_isSettingsLocalization = true;
		}
		SettingsContainer.enabled = true;
		SetSettingsPanel();
	}

	/// <summary>
	/// Starts a payment order for item1 through payItem; the outcome arrives through OnOrderSuccess
	/// or OnOrderFailed.
	/// </summary>
	public void MMAchivementsButton_Click(iGUIButton caller)
	{
		print("MMAchivementsButton");

		payItem (StatisticManager.ItemId.item1);
	}

	/// <summary>
	/// Stops with no change when PhysicalReduce refuses. Otherwise it stores mode 1 in
	/// "galrafen_model", hides the menu and loads and starts the STORY level.
	/// </summary>
	public void MMSurvivalButton_Click(iGUIButton caller)
	{
		if(!PhysicalReduce()){
			return;
		}
		print ("MMSurvivalButton_Click load scene 4 ");

		PlayerPrefs.SetInt ("galrafen_model",1);
		if (isSurivalEnabled)
		{
			MainWindow.enabled = false;
			MMContainer.enabled = false;
		}

		MainWindow.enabled = false;
		MMContainer.enabled = false;
		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY,true);

		LevelManager.Instance.StartLevel();
	}

	/// <summary>
	/// Same start sequence as MMStoryButton_Click but stores mode 2, which also makes Start skip
	/// the thunder-attack minimum on later visits.
	/// </summary>
	public void MMStoryButton1_Click(iGUIButton caller)
	{
		if(!PhysicalReduce()){
			return;
		}
		print("MMStoryButton_Click with StartsUseCount" + PlayerPrefs.GetInt("StartsUseCount"));


		PlayerPrefs.SetInt ("galrafen_model",2);
		StoryIndex = 0;
		FullScreenStoryContainer.enabled = true;
		FullStoryRightButton.enabled = true;
		FullStoryLeftButton.enabled = false;
		FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_0") as Texture2D;
		StoryIndex++;

		MainWindow.enabled = false;
		MMContainer.enabled = false;

		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY, true);
		LevelManager.Instance.StartLevel();

	}
	
	public void button_close_Click(iGUIButton caller)
	{
		this.window10.enabled = false;
	}
	
	
	/// <summary>
	/// Starts a story run and then sets the static backgound selector. The selector is set even
	/// when PhysicalReduce refused and no level started.
	/// </summary>
	public void button_two_Click(iGUIButton caller)
	{
		MMStoryButton_Click (null);
		backgound = 1;
	}
	
	public void button_one_Click(iGUIButton caller)
	{
		MMStoryButton_Click (null);
		backgound = 0;
	}
	
	/// <summary>
	/// Opens the story choice window10. The second choice stays passive until "isTwo" holds a
	/// nonzero value.
	/// </summary>
	public void MMStoryButton3_Click(iGUIButton caller)
	{
		this.window10.enabled = true;
		if(PlayerPrefs.GetInt("isTwo")==0){
			this.button_two.passive = true;
		}else{
			this.button_two.passive = false;
		}
		
	}

	/// <summary>
	/// Charges stamina first and returns with nothing changed if that fails. It then stores mode 0,
	/// shows the full-screen story and loads and starts the STORY level.
	/// </summary>
	public void MMStoryButton_Click(iGUIButton caller)
	{
		if(!PhysicalReduce()){
			return;
		}
		print("MMStoryButton_Click with StartsUseCount" + PlayerPrefs.GetInt("StartsUseCount"));


		PlayerPrefs.SetInt ("galrafen_model",0);
		StoryIndex = 0;
		FullScreenStoryContainer.enabled = true;
		FullStoryRightButton.enabled = true;
		FullStoryLeftButton.enabled = false;
		FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_0") as Texture2D;
		StoryIndex++;

		MainWindow.enabled = false;
		MMContainer.enabled = false;
		
		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY, true);
		LevelManager.Instance.StartLevel();
	}

	/// <summary>
	/// Opens the shop. Labels are localized once, coin and rice totals come from PlayerPrefs, and
	/// the doughnut tab with its first item is selected so the shared indices are valid before any
	/// buy tap.
	/// </summary>
	public void MMShopButton_Click(iGUIButton caller)
	{
		if(!_isShopLocalization){
			ShopHeroNameGentlenyam.label.text = LocalizationManager.Instance.GetTextByTag("gentlenyamName");
			FontsManager.Instance.CalculateFontSize(ShopHeroNameGentlenyam);
			ShopHeroNameNyamclaus.label.text = LocalizationManager.Instance.GetTextByTag("nyamclausName");
			FontsManager.Instance.CalculateFontSize(ShopHeroNameNyamclaus);
			ShopHeroNameRobonyam.label.text = LocalizationManager.Instance.GetTextByTag("robonyamName");
			FontsManager.Instance.CalculateFontSize(ShopHeroNameRobonyam);
			
			FontsManager.Instance.CalculateFontSize(ShopCoinsCountLabel);
			FontsManager.Instance.CalculateFontSize(ShopRiceCountLabel);
			
			ShopDoughnutsTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("doughnutsTabName");
			FontsManager.Instance.CalculateFontSize(ShopDoughnutsTabLabel);
			ShopNinjaTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("ninjaTabName");
			FontsManager.Instance.CalculateFontSize(ShopNinjaTabLabel);
			ShopMasteryTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("masteryTabName");
			FontsManager.Instance.CalculateFontSize(ShopMasteryTabLabel);
			ShopSkinsTabLabel.label.text = LocalizationManager.Instance.GetTextByTag("skinsTabName");
			FontsManager.Instance.CalculateFontSize(ShopSkinsTabLabel);
			
			ShopBuyForLabel.label.text = LocalizationManager.Instance.GetTextByTag("buyForButton");
			FontsManager.Instance.CalculateFontSize(ShopBuyForLabel);
			ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("maxedButton");
			FontsManager.Instance.CalculateFontSize(ShopBuyForMaxedLabel);
			
			ShopMainMenuLabel.label.text = LocalizationManager.Instance.GetTextByTag("mainMenuButton_1");
			FontsManager.Instance.CalculateFontSize(ShopMainMenuLabel);
			
			FontsManager.Instance.CalculateFontSize(ShopNameDescriptionLabel);
			FontsManager.Instance.CalculateFontSize(ShopTextDescriptionLabel);
			FontsManager.Instance.CalculateFontSize(ShopPriceLabel);
			
			FontsManager.Instance.CalculateFontSize(ShopJetPackCountLabel);
			
			FontsManager.Instance.CalculateFontSize(content1);
			FontsManager.Instance.CalculateFontSize(content2);
			FontsManager.Instance.CalculateFontSize(content22);
			FontsManager.Instance.CalculateFontSize(content3);
			FontsManager.Instance.CalculateFontSize(content33);
			
			FontsManager.Instance.CalculateFontSize(label4);
			FontsManager.Instance.CalculateFontSize(label5);
			
			ShowPurchaseContainerLabel.label.text = LocalizationManager.Instance.GetTextByTag("freeButtonName_2");
			FontsManager.Instance.CalculateFontSize(ShowPurchaseContainerLabel);
			
			ShopFreeCoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("freeButtonName_1");
			FontsManager.Instance.CalculateFontSize(ShopFreeCoinsLabel);
			
			_isShopLocalization = true;
		}
		
		ShopContainer.enabled = true;
		ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");



		ShopDoughnutsButton_Click(null);
		Shop1IconButton_Click(null);
		
		// The first shop visit starts the tutorial pointer; image1_1_Click sets "FristWindow1_1"
		// to end this step.
		if(PlayerPrefs.GetInt("FristWindow1_1")==0){
			StartCoroutine(StartAnim1());
			print("-----------------------------------window1_1.enabled = true;");
		}
		
		
		
		
		if(PlayerPrefs.GetInt("FristWindow2")==0&&PlayerPrefs.GetInt("FristWindow1_4")==1){
			// Invoke finds the method by name, so renaming InvokeShowWindow2 would silently stop
			// window2 from opening 0.3 s later.
			Invoke("InvokeShowWindow2",0.3f);
		}
		print("------------PlayerPrefs.GetInt(FristWindow2) == 0 && PlayerPrefs.GetInt(FristWindow1_4) == 1-----------------------window1_1.enabled = true;");
	}

	private void InvokeShowWindow2(){
		window2.enabled = true;
	}

	/// <summary>
	/// Shows the locked or unlocked picture for story slot storyIndex. A slot unlocks once
	/// "storyCount" exceeds its index. Example: storyCount 2 unlocks slots 0 and 1, and slot 2
	/// stays locked with its button disabled. Indices outside 0..4 change nothing.
	/// </summary>
	public void showStoryImage(int storyIndex)
	{
		int numberOfStorysPassed = PlayerPrefs.GetInt ("storyCount");	
	
	
		switch (storyIndex) {



		case 0: {
				if(numberOfStorysPassed < 1){
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_01_locked") as Texture;
					StoryHistoryImageButton.enabled = false;
				}else{
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_01_unlocked") as Texture;
					StoryHistoryImageButton.enabled = true;
				}
				break;
			}
		case 1: {
				if(numberOfStorysPassed < 2){
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_02_locked") as Texture;
					StoryHistoryImageButton.enabled = false;
				}else{
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_02_unlocked") as Texture;
					StoryHistoryImageButton.enabled = true;
				}
				break;
			}
		case 2:{
				if(numberOfStorysPassed < 3){
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_03_locked") as Texture;
					StoryHistoryImageButton.enabled = false;
				}else{
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_03_unlocked") as Texture;
					StoryHistoryImageButton.enabled = true;
				}
				break;
			}

		case 3:{
				if(numberOfStorysPassed < 4){
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_04_locked") as Texture;
					StoryHistoryImageButton.enabled = false;
				}else{
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_04_unlocked") as Texture;
					StoryHistoryImageButton.enabled = true;
				}
				break;
			}
		
		case 4:{
				if(numberOfStorysPassed < 5){
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_05_locked") as Texture;
					StoryHistoryImageButton.enabled = false;
				}else{
					StoryHistoryImage.image = Resources.Load("MainMenu/story/story_05_unlocked") as Texture;
					StoryHistoryImageButton.enabled = true;
				}
				break;
			}
		}

	}

	/// <summary>
	/// Tutorial shortcut: marks "guide1", stores mode 0 and starts a STORY level without calling
	/// PhysicalReduce, so no stamina is spent.
	/// </summary>
	public void image1_Click(iGUIImage caller)
	{
		print("sssssssssssssssssss");
		PlayerPrefs.SetInt("guide1",1);

		PlayerPrefs.SetInt("galrafen_model",0);

		MainWindow.enabled = false;
		MMContainer.enabled = false;
		image1.enabled = false;

		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY, true);
		LevelManager.Instance.StartLevel();

	}
	
	/// <summary>
	/// Opens the full-screen story at page 0 whatever carousel slot is selected; the slot index is
	/// only logged.
	/// </summary>
	public void StoryHistoryImageButton_Click(iGUIButton caller)
	{
		print("Full story image index pressed = " + storyLineImageIndex);
		StoryIndex = 0;
		FullScreenStoryContainer.enabled = true;
		FullStoryRightButton.enabled = true;
		FullStoryLeftButton.enabled = false;
		FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_0") as Texture2D;
	}

	/// <summary>
	/// Builds a Resources path from the folder prefix; for example (2, 3) loads
	/// "helpAndTutorial/all_storys/2.3".
	/// </summary>
	public void fullStroryImageUpdate(int StoryImageIndex, int fullStoryImageIndex)
	{
		FullStoryHistoryImage.image = Resources.Load(FullStoryImagesPath + StoryImageIndex + "." + fullStoryImageIndex) as Texture;
	}

	public void StoryRightButton_Click(iGUIButton caller)
	{

		// Moves right within 0..4 and disables the right arrow on slot 4, so a tap at the end
		// changes nothing.
		if (storyLineImageIndex < 4)
		{
			storyLineImageIndex++;
			showStoryImage(storyLineImageIndex);
			StoryLeftButton.enabled = true;
		}

		if (storyLineImageIndex == 4)
		{
			StoryRightButton.enabled = false;
		}


	}

	public void FullStoryRightButton_Click(iGUIButton caller)
	{

		// Moves forward at most to page 4; UpdateImageView then sets the arrows and loads the page
		// image.
		if (StoryIndex < 4)
		{
			StoryIndex++;
		}



		UpdateImageView(StoryIndex);
	}

	/// <summary>
	/// Page 0 disables the left arrow, pages 1 to 3 enable both arrows, and page 4 disables the
	/// right arrow and enables Close. No case disables Close again, so it stays enabled after
	/// paging back.
	/// </summary>
	private void UpdateImageView(int index)
	{
		switch (index)
		{
			case 0:
		  	{
					FullStoryRightButton.enabled = true;
				    FullStoryLeftButton.enabled = false;
					break;
		      	}
			case 1:
			case 2:
			case 3:
				{
					FullStoryRightButton.enabled = true;
					FullStoryLeftButton.enabled = true;
					break;
				}
			case 4:
				{
						FullStoryRightButton.enabled = false;
						FullStoryLeftButton.enabled = true;
						FullStoryCloseButton.enabled = true;
					break;
				}
		}
		FullStoryHistoryImage.image = Resources.Load("MainMenu/image17_" + index) as Texture2D;
	}

	public void StoryLeftButton_Click(iGUIButton caller)
	{

		// Moves left within 0..4 and disables the left arrow on slot 0.
		if (storyLineImageIndex > 0)
		{
			storyLineImageIndex--;
			showStoryImage(storyLineImageIndex);
			StoryRightButton.enabled = true;
		}

		if (storyLineImageIndex == 0)
		{
			StoryLeftButton.enabled = false;
		}
	}

	public void FullStoryLeftButton_Click(iGUIButton caller)
	{

		// Moves back at most to page 0 before refreshing the view.
		if (StoryIndex > 0)
		{
			StoryIndex--;
		}



		UpdateImageView(StoryIndex);
	}

	public void StoryCloseButton_Click(iGUIButton caller)
	{
		StoryContainer.enabled = false;
	}

	/// <summary>
	/// Stores that the intro story was closed so Start does not show it again. The first close also
	/// opens the daily gift window once, guarded by the "window8" flag.
	/// </summary>
	public void FullStoryCloseButton_Click(iGUIButton caller)
	{

		print("close button click");
		PlayerPrefs.SetInt("FullScreenStoryContainer",1);
		print("FullStoryCloseButton_Click with StartsUseCount" + PlayerPrefs.GetInt("StartsUseCount"));
		FullScreenStoryContainer.enabled = false;
		
		if(PlayerPrefs.GetInt("window8")==0){
			MMGiftButton4_Click(null);
			PlayerPrefs.SetInt("window8",1);
		}
	}


	/// <summary>
	/// Bobs image1 between two vertical positions every 0.5 s of game time, for as long as this
	/// component lives.
	/// </summary>
	private IEnumerator StartAnim(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image1.setPositionAndSize(new Rect(0.05f, 0.19f, 0.25f, 0.4f));
			yield return new WaitForSeconds(0.5f);
			image1.setPositionAndSize(new Rect(0.05f, 0.29f, 0.25f, 0.4f));
		}
	}
	/// <summary>
	/// Waits 0.2 s, shows the first shop tutorial window, then pulses image11 between scale 1 and
	/// 0.9 for as long as this component lives.
	/// </summary>
	private IEnumerator StartAnim1(){
		yield return new WaitForSeconds(0.2f);
		Container_1.enabled = true;
		window1_1.enabled = true;
		while(true){
			yield return new WaitForSeconds(0.5f);
			image11.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image11.setScale(0.9f);
		}
	}
	/// <summary>
	/// StartAnim2 to StartAnim6 each pulse one tutorial pointer image the same way. Nothing here
	/// stops them, so a restarted step adds another loop on the same image.
	/// </summary>
	private IEnumerator StartAnim2(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image22.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image22.setScale(0.9f);
		}
	}
	private IEnumerator StartAnim3(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image33.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image33.setScale(0.9f);
		}
	}
	private IEnumerator StartAnim4(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image44.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image44.setScale(0.9f);
		}
	}
	private IEnumerator StartAnim5(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image55.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image55.setScale(0.9f);
		}
	}
	private IEnumerator StartAnim6(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			image666.setScale(1f);
			yield return new WaitForSeconds(0.5f);
			image666.setScale(0.9f);
		}
	}

	public void SettingsCloseButton_Click(iGUIButton caller)
	{
		print("SettingsCloseButton_Click");
		SettingsContainer.enabled = false;
	}
	
	/// <summary>
	/// Submits a fixed score of 100500 to the leaderboard, then opens that leaderboard.
	/// </summary>
	public void SettingsLeaderbordsButton_Click(iGUIButton caller)
	{
		print("SettingsLeaderbordsButton");
		Gpg.Game.SubmitScore("YOUR_LEADERBOARD_ID", 100500);
		Gpg.Game.ShowLeaderboard("YOUR_LEADERBOARD_ID");
	}
	
	/// <summary>
	/// Only a stored value of 1 shows a checkbox as on; 0, including a missing key, and any other
	/// value show it as off.
	/// </summary>
	private void SetSettingsPanel()
	{
		int musicState = PlayerPrefs.GetInt("music");
		int soundState = PlayerPrefs.GetInt("sound");
		int vibrationState = PlayerPrefs.GetInt("vibration");

		if (musicState == 1)
		{
			SettingsMusicButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
		}
		else
		{
			SettingsMusicButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
		}

		if (soundState == 1)
		{
			SettingsSoundButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
		}
		else
		{
			SettingsSoundButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
		}

		if (vibrationState == 1)
		{
			SettingsVibrationButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
		}
		else
		{
			SettingsVibrationButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
		}
	}
	
	public void SettingsMusicButton_Click(iGUIButton caller)
	{
		// The toggle reads the stored "music" value, not the checkbox image. This method writes no
		// pref itself, so whether the next tap flips back depends on what setting IsMusicEnabled
		// stores.
		int musicState = PlayerPrefs.GetInt("music");

		if (musicState == 1)
		{
			SettingsMusicButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
			EffectsManager.Instance.IsMusicEnabled = false;
		}
		else
		{
			SettingsMusicButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
			EffectsManager.Instance.IsMusicEnabled = true;
			// Turning music back on also restarts the menu track, since the flag alone does not
			// start playback.
			EffectsManager.Instance.MusicSource[0].Play(EffectsManager.Instance.AudioClips.MainMenuAudio, true);
		}
	}
	
	public void SettingsVibrationButton_Click(iGUIButton caller)
	{
		int vibrationState = PlayerPrefs.GetInt("vibration");

		if (vibrationState == 1)
		{
			SettingsVibrationButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
			EffectsManager.Instance.IsVibrationEnabled = false;
		}
		else
		{
			SettingsVibrationButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
			EffectsManager.Instance.IsVibrationEnabled = true;
			// Turning vibration on gives one vibration at once as feedback.
			EffectsManager.Instance.Vibrate();
		}
	}
	
	public void SettingsSoundButton_Click(iGUIButton caller)
	{
		int soundState = PlayerPrefs.GetInt("sound");

		if (soundState == 1)
		{
			SettingsSoundButtonImage.image = Resources.Load("options/settings_checkbox_off") as Texture;
			EffectsManager.Instance.IsSoundEnabled = false;
		}
		else
		{
			SettingsSoundButtonImage.image = Resources.Load("options/settings_checkbox_on") as Texture;
			EffectsManager.Instance.IsSoundEnabled = true;
		}
	}
	
	/// <summary>
	/// Localizes the eight price labels and their buy captions the first time, fetching the shared
	/// "buy" text once for all eight, then shows the purchase panel.
	/// </summary>
	public void ShowPurchaseContainerButton_Click(iGUIButton caller)
	{
		print("ShowPurchaseContainerButton_Click");

		if (!_isPurchaseLocalization)
		{
			Purchase10CoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("coins10");
			FontsManager.Instance.CalculateFontSize(Purchase10CoinsLabel);
			Purchase40CoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("coins20");
			FontsManager.Instance.CalculateFontSize(Purchase40CoinsLabel);
			Purchase150CoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("coins50");
			FontsManager.Instance.CalculateFontSize(Purchase150CoinsLabel);
			Purchase440CoinsLabel.label.text = LocalizationManager.Instance.GetTextByTag("coins200");
			FontsManager.Instance.CalculateFontSize(Purchase440CoinsLabel);
			Purchase5000RiceLabel.label.text = LocalizationManager.Instance.GetTextByTag("rice10000");
			FontsManager.Instance.CalculateFontSize(Purchase5000RiceLabel);
			Purchase20000RiceLabel.label.text = LocalizationManager.Instance.GetTextByTag("rice20000");
			FontsManager.Instance.CalculateFontSize(Purchase20000RiceLabel);
			Purchase75000RiceLabel.label.text = LocalizationManager.Instance.GetTextByTag("rice50000");
			FontsManager.Instance.CalculateFontSize(Purchase75000RiceLabel);
			Purchase220000RiceLabel.label.text = LocalizationManager.Instance.GetTextByTag("rice100000");
			FontsManager.Instance.CalculateFontSize(Purchase220000RiceLabel);

			string buyString = LocalizationManager.Instance.GetTextByTag("buyButtonName");
			Purchase10CoinsLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase10CoinsLabelOnBut);
			Purchase40CoinsLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase40CoinsLabelOnBut);
			Purchase150CoinsLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase150CoinsLabelOnBut);
			Purchase400CoinsLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase400CoinsLabelOnBut);
			Purchase5000RiceLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase5000RiceLabelOnBut);
			Purchase20000RiceLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase20000RiceLabelOnBut);
			Purchase75000RiceLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase75000RiceLabelOnBut);
			Purchase220000RiceLabelOnBut.label.text = buyString;
			FontsManager.Instance.CalculateFontSize(Purchase220000RiceLabelOnBut);

			_isPurchaseLocalization = true;
		}

		PurchaseContainer.enabled = true;
	}

	/// <summary>
	/// Store success callback. It credits coins or rice according to the pending _purchasedType,
	/// refreshes both totals, hides the busy indicators and resets the type so a repeated event
	/// credits nothing.
	/// </summary>
	private void onMarketPurchased(com.soomla.unity.PurchasableVirtualItem pvi)
	{
		Debug.Log("Main menu purchaseSucceededEvent");
		Debug.Log(" _purchasedType " + _purchasedType);

		switch (_purchasedType)
		{
			case PurchasedType.NoPurchase: Debug.Log("No work purchases there");
				break;
			case PurchasedType.Purchase10Coins: updateCoins(10); break;
			case PurchasedType.Purchase40Coins: updateCoins(40); break;
			case PurchasedType.Purchase150Coins: updateCoins(150); break;
			case PurchasedType.Purchase440Coins: updateCoins(440); break;

			case PurchasedType.Purchase5000Rice: updateScore(5000); break;
			case PurchasedType.Purchase20000Rice: updateScore(20000); break;
			case PurchasedType.Purchase75000Rice: updateScore(75000); break;
			case PurchasedType.Purchase220000Rice: updateScore(220000); break;
		}

		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
		LoadingIndicator.enabled = false;
		PurchaseActivityImage.enabled = false;
		setPurchasesType(PurchasedType.NoPurchase);
	}
	/// <summary>
	/// Cancel and error both only hide the busy indicators and reset _purchasedType, so nothing is
	/// credited.
	/// </summary>
	private void onMarketCancelled(com.soomla.unity.PurchasableVirtualItem pvi)
	{
		LoadingIndicator.enabled = false;
		PurchaseActivityImage.enabled = false;
		setPurchasesType(PurchasedType.NoPurchase);
	}

	private void onUnexpectedErrorInStore(string error)
	{
		Debug.Log("Main menu  purchaseFailedEvent: " + error);
		Debug.Log("error with _purchasedType " + _purchasedType);
		LoadingIndicator.enabled = false;
		PurchaseActivityImage.enabled = false;
		setPurchasesType(PurchasedType.NoPurchase);

	}



	/// <summary>
	/// Reads the stored total, adds count and writes it back, for example 15 + 40 = 55. C# int
	/// arithmetic is unchecked by default, so a sum past int.MaxValue wraps to a negative value.
	/// </summary>
	private void updateCoins(int count)
	{
		int coinsCount = PlayerPrefs.GetInt("coins");
		coinsCount += count;
		PlayerPrefs.SetInt("coins", coinsCount);
		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
	}

	/// <summary>
	/// Same read-add-write as updateCoins, applied to the "score" key that the shop shows as rice.
	/// </summary>
	private void updateScore(int count)
	{
		int scoreCount = PlayerPrefs.GetInt("score");
		scoreCount += count;
		PlayerPrefs.SetInt("score", scoreCount);
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
	}

	private void setPurchasesType(PurchasedType type)
	{
		_purchasedType = type;
		print("setPurchasesType : " + _purchasedType);
	}
	
	
	/// <summary>
	/// The 10-coin and the 5000- and 20000-rice buttons only log; the other purchase buttons start
	/// a payment order through payItem.
	/// </summary>
	public void Purchase10CoinsButton_Click(iGUIButton caller)
	{
		print("Purchase10CoinsButton");
	}
	
	public void Purchase40CoinsButton_Click(iGUIButton caller)
	{
		print("Purchase40CoinsButton_Click");
		payItem (StatisticManager.ItemId.item12);
		
	}
	
	public void Purchase150CoinsButton_Click(iGUIButton caller)
	{
		print("Purchase150CoinsButton_Click");
		payItem (StatisticManager.ItemId.item13);
	}
	
	public void Purchase440CoinsButton_Click(iGUIButton caller)
	{
		print("Purchase440CoinsButton_Click");
		payItem (StatisticManager.ItemId.item14);
	}
	
	public void Purchase5000RiceButton_Click(iGUIButton caller)
	{
		print("Purchase5000RiceButton_Click");
		
	}
	
	public void Purchase20000RiceButton_Click(iGUIButton caller)
	{
		print("Purchase20000RiceButton_Click");
		
	}
	
	public void Purchase75000RiceButton_Click(iGUIButton caller)
	{
		print("Purchase75000RiceButton_Click");

		payItem (StatisticManager.ItemId.item10);
	}
	
	public void Purchase220000RiceButton_Click(iGUIButton caller)
	{
		print("Purchase220000RiceButton_Click");

		payItem (StatisticManager.ItemId.item11);

	}
	
	/// <summary>
	/// Refreshes the totals before closing, so any credit made while the panel was open is shown,
	/// and stops the background billing service.
	/// </summary>
	public void PurchaseCloseButton_Click(iGUIButton caller)
	{
		print("SettingsCloseButton_Click");
		ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");
		PurchaseContainer.enabled = false;
		com.soomla.unity.StoreController.StopIabServiceInBg();
	}

	/// <summary>
	/// Subscribes the offer-wall handlers and opens the offers. Each tap adds another subscription,
	/// so after two taps a single tapPointsEarned event runs HandleTapPointsEarned twice.
	/// </summary>
	public void FreeCoinsButton_Click(iGUIButton caller)
	{
		print("FreeCoinsButton TapjoyPlugin");

		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;
		
		TapjoyPlugin.viewClosed += HandleViewClosed;
		
		TapjoyPlugin.ShowOffers();
	}

	/// <summary>
	/// After the offer view closes, asks again for the point balance so any earned points are
	/// reported.
	/// </summary>
	public void HandleViewClosed(TapjoyViewType viewType)
	{
		Debug.Log("C#: HandleViewClosed of view type " + viewType.ToString());

		TapjoyPlugin.GetTapPoints();
	}

	/// <summary>
	/// Adds the reported points to the stored coin total through updateCoins.
	/// </summary>
	public void HandleTapPointsEarned(int points)
	{
		Debug.Log("C#: CurrencyEarned: " + points);

		updateCoins (points);
	}








	//-------------------------------ShopScreen----------------------------------

	public void ShopMMBackButton_Click(iGUIButton caller)
	{
		// Hides the shop; the selected tab and item indices are kept for the next opening.
		print("ShopCloseButton_Click");
		ShopContainer.enabled = false;
	}
	

	
	/// <summary>
	/// Shop play button. Stamina is charged first, the five AnimationComponent show flags are
	/// cleared and isOpen is raised, and then the saved "GameMod" level starts.
	/// </summary>
	public void ShopGamePlayButton_Click(iGUIButton caller)
	{
		if(!PhysicalReduce()){
			return;
		}


		AnimationComponent.IsShow_1 = false;
		AnimationComponent.IsShow_2 = false;
		AnimationComponent.IsShow_3 = false;
		AnimationComponent.IsShow_4 = false;
		AnimationComponent.IsShow_5 = false;
		
		AnimationComponent.isOpen = true;
		
		int curGameMode = PlayerPrefs.GetInt("GameMod");
		print("game mod "+curGameMode);
		// Any stored mode other than STORY or ARCADE, including a missing key, falls back to
		// STORY.
		if (curGameMode != Main.Game.GameMode.STORY && curGameMode != Main.Game.GameMode.ARCADE)
			curGameMode = Main.Game.GameMode.STORY;
		MainWindow.enabled = false;
		ShopContainer.enabled = false;
		LevelManager.Instance.LoadLevel(curGameMode, true);
		LevelManager.Instance.StartLevel();
	}
	
	
	/// <summary>
	/// Shrinks all four tab images to 0.8 and restores the chosen tab to full size; an index
	/// outside 1..4 leaves all four small.
	/// </summary>
	private void ShowButtonView(int index)
	{
		image66.setScale(0.8f);
		image7.setScale(0.8f);
		image8.setScale(0.8f);
		image9.setScale(0.8f);

		switch (index)
		{
		case 1:
			image66.setScale(1f);
			break;
		case 2:
			image7.setScale(1f);
			break;
		case 3:
			image8.setScale(1f);
			break;
		case 4:
			image9.setScale(1f);
			break;
		}
	}
	
	/// <summary>
	/// cleanTopBarMenu clears every tab image and sets the tab to 0, so the tab index and this
	/// tab's image must be set after it. The container and item loaders follow, with the item
	/// starting at slot 1.
	/// </summary>
	public void ShopDoughnutsButton_Click(iGUIButton caller)
	{
		print("ShopDoughnutsButton_Click on start");
		ShowButtonView(1);
		cleanTopBarMenu();
		shopStatusButtonPressed = 1;
		shopIconContainerButtonPressed = 1;
		loadDoughnutsBonusContainer();
		loadDoughnutsBonusContainerItem();
		
		ShopDoughnutsImage.image = Resources.Load("shopscreen/shop_new/shop_tab_1") as Texture;
	}
	
	/// <summary>
	/// Same sequence as the doughnut tab, but for tab 2, which loads the ninja bonus icons and
	/// item.
	/// </summary>
	public void ShopNinjaButton_Click(iGUIButton caller)
	{
		print("ShopDoughnutsButton_Click");
		ShowButtonView(2);
		cleanTopBarMenu();
		shopStatusButtonPressed = 2;
		shopIconContainerButtonPressed = 1;
		loadNinjaBonusContainer();
		loadNinjaBonusContainerItem();
		
		ShopNinjaImage.image = Resources.Load("shopscreen/shop_new/shop_tab_2") as Texture;
	}
	
	/// <summary>
	/// Shows or hides the buy button together with its price and caption labels.
	/// </summary>
	private void SetStateBuyButtonInShop(bool state)
	{
		ShopMainIconBuyButton.enabled = state;
		ShopPriceLabel.enabled = state;
		ShopBuyForLabel.enabled = state;
	}
	
	/// <summary>
	/// Mastery has no six-slot grid: the grid is hidden and the four mastery slots (1, 2, 4, 5) are
	/// shown before the mastery loaders run.
	/// </summary>
	public void ShopMasteryButton_Click(iGUIButton caller)
	{
		print("ShopDoughnutsButton_Click");
		ShowButtonView(3);
		cleanTopBarMenu();
		shopStatusButtonPressed = 3;
		shopIconContainerButtonPressed = 1;
		Shop1IconConteiner.enabled = false;
		Shop2IconConteiner.enabled = false;
		Shop3IconConteiner.enabled = false;
		Shop4IconConteiner.enabled = false;
		Shop5IconConteiner.enabled = false;
		Shop6IconConteiner.enabled = false;
		ShopMastery1IconConteiner.enabled = true;
		ShopMastery2IconConteiner.enabled = true;
		ShopMastery4IconConteiner.enabled = true;
		ShopMastery5IconConteiner.enabled = true;
		ShopMasteryConteiner.enabled = true;
		loadMasteryBonusContainer();
		loadMasteryBonusContainerItem();
		
		ShopMasteryImage.image = Resources.Load("shopscreen/shop_new/shop_tab_3") as Texture;
	}
	
	/// <summary>
	/// 技巧界面的显示
	/// </summary>
	private void ShowMastery ()
	{
		// Shows window2 through ShowWindow2 while the "MMwindow2" flag is still 0.
		if (PlayerPrefs.GetInt ("MMwindow2") == 0) {
			StartCoroutine(ShowWindow2());
		}
	}

	/// <summary>
	/// The hero tab hides the item grid, shows the hero container and selects the first skin
	/// through ShopHeroGentButton_Click.
	/// </summary>
	public void ShopHeroButton_Click(iGUIButton caller)
	{
		print("ShopHeroButton_Click");
		ShowButtonView(4);
		cleanTopBarMenu();
		ShopHeroImage.image = Resources.Load("shopscreen/shop_new/shop_tab_4") as Texture;
		shopStatusButtonPressed = 4;
		shopIconContainerButtonPressed = 1;
		Shop1IconConteiner.enabled = false;
		Shop2IconConteiner.enabled = false;
		Shop3IconConteiner.enabled = false;
		Shop4IconConteiner.enabled = false;
		Shop5IconConteiner.enabled = false;
		Shop6IconConteiner.enabled = false;
		ShopHeroConteiner.enabled = true;
		
		ShopHeroGentButton_Click(null);
	}
	
	/// <summary>
	/// Selects skin 1. It also sets the tab to 4, so it works when called outside the hero tab, as
	/// the payment callbacks do. The selection shadow moves under the skin's icon.
	/// </summary>
	public void ShopHeroGentButton_Click(iGUIButton caller)
	{
		print("ShopHeroGentButton_Click");
		shopIconContainerButtonPressed = 1;
		shopStatusButtonPressed = 4;
		ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/skin_01_icon") as Texture;
		ShopHeroShadowImage.setPosition(new Vector2(0.025f, 0.45f));

		updateHeroItem();
	}
	
	/// <summary>
	/// Selects skin 2 and moves the shadow under it; the tab index is left as set by
	/// ShopHeroButton_Click.
	/// </summary>
	public void ShopHeroSantaButton_Click(iGUIButton caller)
	{
		print("ShopHeroSantaButton_Click");
		shopIconContainerButtonPressed = 2;
		ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/skin_02_icon") as Texture;
		ShopHeroShadowImage.setPosition(new Vector2(0.42f, 0.45f));
		
		updateHeroItem();
	}
	
	/// <summary>
	/// Selects skin 3; like the Santa handler it relies on the tab already being 4.
	/// </summary>
	public void ShopHeroRobotButton_Click(iGUIButton caller)
	{
		print("ShopHeroRobotButton_Click");
		shopIconContainerButtonPressed = 3;
		ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/skin_03_icon") as Texture;
		ShopHeroShadowImage.setPosition(new Vector2(0.83f, 0.45f));
		updateHeroItem();
	}
	
	/// <summary>
	/// Hero panel refresh. A price of 0 means the skin is owned, and the panel then offers Equip or
	/// Takeoff by comparing against the saved "hero". Any other price shows a buy button, a coin
	/// style for skin 1 and a different style for skins 2 and 3.
	/// </summary>
	private void updateHeroItem()
	{
		int prise = _shop.getPrice(shopStatusButtonPressed, shopIconContainerButtonPressed);
		if (prise != 0)
		{
			ShopBuyForMaxedLabel.enabled = false;
			
			if (shopStatusButtonPressed == 4)
			{
				if (shopIconContainerButtonPressed == 1)
				{
					ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_off") as Texture2D;
					ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_on") as Texture2D;
				}
				else
				{
					ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/buy_button1") as Texture2D;
					ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/buy_button_pushed1") as Texture2D;
					
				}
			}
			else
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_on") as Texture2D;
				
			}
			
			ShopBuyForLabel.enabled = true;
			ShopPriceLabel.enabled = true;
		}
		else
		{
			ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/buy_button") as Texture2D;
			ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/buy_button_pushed") as Texture2D;
			
			ShopBuyForLabel.enabled = false;
			ShopPriceLabel.enabled = false;
			ShopBuyForMaxedLabel.enabled = true;
		}
		
		string itemName = null;
		switch (shopIconContainerButtonPressed)
		{
		case 1:
		   itemName = "Gentlman";
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("gentlenyamName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("gentlenyamDesc");
			break;
		case 2:
			 itemName = "Santa";
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("nyamclausName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("nyamclausDesc");
			break;
		case 3:
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("robonyamName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("robonyamDesc");
			itemName = "Robot";
			break;
		}
		
		if (prise != 0)
		{
			ShopMainIconProgressImage.image = null;
			if (shopStatusButtonPressed == 4)
			{
				// On the hero tab the price label comes from a fixed mapping, 20 → "10", 50 → "5"
				// and 100 → "10". Any other nonzero price leaves the previous label text in place.
				switch (prise)
				{
				case 20:
					ShopPriceLabel.label.text = "10";
					break;
				case 50:
					ShopPriceLabel.label.text = "5";
					break;
				case 100:
					ShopPriceLabel.label.text = "10";
					break;
				}
			}
			else
			{
				ShopPriceLabel.label.text = prise.ToString();
			}
		}
		else
		{
			ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_7") as Texture;
			// The stored "hero" name decides the caption: another skin is worn gives Equip, this
			// skin is worn gives Takeoff.
			if (itemName != PlayerPrefs.GetString("hero"))
			{
				ShopPriceLabel.label.text = "Equip";
				ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("equipButton");
				print("------------------------Equip");
			}
			else
			{
				ShopPriceLabel.label.text = "Takeoff";
				ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("takeoffButton");
				print("------------------------Takeoff");
			}
			
		}
	}
	
	/// <summary>
	/// Fills all six doughnut slots with their icons and upgrade grades. Each grade image is
	/// "shop_grade_&lt;count&gt;" for the count stored under that bonus's key.
	/// </summary>
	public void loadDoughnutsBonusContainer()
	{
		disSelectAllIcons();
		
		int count = PlayerPrefs.GetInt("BonusDoughnutsCount");
		
		setSectionsCount(count, Shop1IconCountSelectionImage);
		Shop1IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_fanar") as Texture;
		
		count = PlayerPrefs.GetInt("BonusSkipjacksCount");
		setSectionsCount(count, Shop2IconCountSelectionImage);
		Shop2IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_prigalka") as Texture;
		
		count = PlayerPrefs.GetInt("BonusChineseUmbrellasCount");
		setSectionsCount(count, Shop3IconCountSelectionImage);
		Shop3IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_zontic") as Texture;
		
		count = PlayerPrefs.GetInt("BonusSalsaCount");
		setSectionsCount(count, Shop5IconCountSelectionImage);
		Shop5IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_perec") as Texture;
		
		count = PlayerPrefs.GetInt("BonusHelibikeCount");
		setSectionsCount(count, Shop4IconCountSelectionImage);
		Shop4IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_vertolet") as Texture;
		
		count = PlayerPrefs.GetInt("BonusFireworksCount");
		setSectionsCount(count, Shop6IconCountSelectionImage);
		Shop6IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_roketa") as Texture;
	}
	
	/// <summary>
	/// Shows the selected doughnut item: its grade, highlight, description and a progress grid
	/// named after the count. An unknown slot keeps count at 0 and shows grid 0. A price of -1
	/// means fully upgraded and shows the maxed button.
	/// </summary>
	public void loadDoughnutsBonusContainerItem()
	{
		print ("loadDoughnutsBonusContainerItem");
		
		SetStateBuyButtonInShop(true);
		
		disSelectAllIcons();
		int count = 0;
		
		switch (shopIconContainerButtonPressed)
		{
		case 1:
			count = PlayerPrefs.GetInt("BonusDoughnutsCount");
			setSectionsCount(count, Shop1IconCountSelectionImage);
			Shop1IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_fanar") as Texture;
			ShopMainIconImage.image = Shop1IconImage.image;
			Shop1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("bonusDoughnutsName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("bonusDoughnutsDesc");
			break;
		case 2:
			count = PlayerPrefs.GetInt("BonusSkipjacksCount");
			setSectionsCount(count, Shop2IconCountSelectionImage);
			Shop2IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_prigalka") as Texture;
			ShopMainIconImage.image = Shop2IconImage.image;
			Shop2IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("jumperName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("jumperDesc");
			break;
		case 3:
			count = PlayerPrefs.GetInt("BonusChineseUmbrellasCount");
			setSectionsCount(count, Shop3IconCountSelectionImage);
			Shop3IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_zontic") as Texture;
			ShopMainIconImage.image = Shop3IconImage.image;
			Shop3IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("umbrellaName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("umbrellaDesc");
			break;
		case 4:
			count = PlayerPrefs.GetInt("BonusHelibikeCount");
			setSectionsCount(count, Shop4IconCountSelectionImage);
			Shop4IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_vertolet") as Texture;
			ShopMainIconImage.image = Shop4IconImage.image;
			Shop4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("helicopterName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("helicopterDesc");
			break;
		case 5:
			count = PlayerPrefs.GetInt("BonusSalsaCount");
			setSectionsCount(count, Shop5IconCountSelectionImage);
			Shop5IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_perec") as Texture;
			ShopMainIconImage.image = Shop5IconImage.image;
			Shop5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("spicyName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("spicyDesc");
			break;
		case 6:
			count = PlayerPrefs.GetInt("BonusFireworksCount");
			setSectionsCount(count, Shop6IconCountSelectionImage);
			Shop6IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_roketa") as Texture;
			ShopMainIconImage.image = Shop6IconImage.image;
			Shop6IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("rocketName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("rocketDesc");
			break;
		}
		
		ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_" + count) as Texture;
		
		int prise = _shop.getPrice(shopStatusButtonPressed, shopIconContainerButtonPressed);

		if (prise != -1)
		{
			ShopBuyForMaxedLabel.enabled = false;
			ShopPriceLabel.enabled = true;
			ShopBuyForLabel.enabled = true;

			// check if coins or rice is needed
			if (prise < 101)
			{
				// Prices up to 100 are paid in coins and higher prices in rice, for example 100
				// gets the coin button and 150 the rice button.
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_on") as Texture2D;
			}
			else
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_on") as Texture2D;
			}

			ShopPriceLabel.label.text = prise.ToString();
		}
		else
		{
			ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_maxed") as Texture2D;
			ShopMainIconBuyButton.style.active.background = null;

			ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("maxedButton");
			ShopBuyForMaxedLabel.enabled = true;
			ShopPriceLabel.enabled = false;
			ShopBuyForLabel.enabled = false;
		}

		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
	}
	
	
	
	/// <summary>
	/// Same as loadDoughnutsBonusContainer, but fills the six slots from the ninja bonus keys and
	/// icons.
	/// </summary>
	public void loadNinjaBonusContainer()
	{
		disSelectAllIcons();
		
		int count = PlayerPrefs.GetInt("BonusMoreRiceCount");
		setSectionsCount(count, Shop1IconCountSelectionImage);
		Shop1IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_rice") as Texture;
		
		count = PlayerPrefs.GetInt("BonusRubberSuspendersCount");
		setSectionsCount(count, Shop2IconCountSelectionImage);
		Shop2IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_rogatka") as Texture;
		
		count = PlayerPrefs.GetInt("BonusSpringenessCount");
		setSectionsCount(count, Shop3IconCountSelectionImage);
		Shop3IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_bouncing") as Texture;
		
		count = PlayerPrefs.GetInt("BonusFighterCount");
		setSectionsCount(count, Shop4IconCountSelectionImage);
		Shop4IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_samurai") as Texture;
		
		count = PlayerPrefs.GetInt("BonusStrengthCount");
		setSectionsCount(count, Shop5IconCountSelectionImage);
		Shop5IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_sila") as Texture;
		
		count = PlayerPrefs.GetInt("BonusSpeedCount");
		setSectionsCount(count, Shop6IconCountSelectionImage);
		Shop6IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_speed") as Texture;
	}
	
	
	/// <summary>
	/// Resets the mastery highlights, shows the thunder-attack grade and the storm-blast count, and
	/// enables the mastery container.
	/// </summary>
	public void loadMasteryBonusContainer()
	{
		ShopMastery1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default") as Texture;
		ShopMastery4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		ShopMastery5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		
		int count = PlayerPrefs.GetInt("BonusThunderAttackCount");
		setSectionsCount(count, ShopMastery1IconCountSelectionImage);
		
		int stormBlast = PlayerPrefs.GetInt("BonusStormBlastCount");
		ShopJetPackCountLabel.label.text = "" + stormBlast;
		
		ShopMasteryConteiner.enabled = true;
	}
	
	/// <summary>
	/// Shows the selected mastery item. Slots 1, 2, 4 and 5 exist; for any other slot only the
	/// price and button are refreshed. Slot 1 uses a graded progress grid, and the others show a
	/// full grid once owned or none at all.
	/// </summary>
	public void loadMasteryBonusContainerItem()
	{
		print("loadMasteryBonusContainerItem");
		
		int count = 0;
		
		SetStateBuyButtonInShop(true);
		
		
		ShopMastery1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default") as Texture;
		ShopMastery2IconSelectionImage.image = null;
		ShopMastery4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		ShopMastery5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		
		switch (shopIconContainerButtonPressed)
		{
		case 1:
			count = PlayerPrefs.GetInt("BonusThunderAttackCount");
			setSectionsCount(count, ShopMastery1IconCountSelectionImage);
			
			ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_gromovaya_ataka") as Texture;
			
			
			ShopMastery1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			
			ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_" + count) as Texture;
			
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("thunderName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("thunderDesc");
			break;
		case 2:
			count = PlayerPrefs.GetInt("BonusStormBlastCount");
			ShopJetPackCountLabel.label.text = "" + count;
			
			ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_jetpack") as Texture;
			
			ShopMastery2IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("stormblastName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("stormblastDesc");
			
			if (count == 0) ShopMainIconProgressImage.image = null;
			else ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_7") as Texture;
			break;
		case 4:
			count = PlayerPrefs.GetInt("BonusThundererCount");
			
			ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_stormstrike_grade") as Texture;
			
			ShopMastery4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("thundererName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("thundererDesc");
			
			if (count == 0) ShopMainIconProgressImage.image = null;
			else ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_7") as Texture;
			break;
		case 5:
			count = PlayerPrefs.GetInt("BonusChifieldCount");
			
			ShopMainIconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_jetpack_grade") as Texture;
			
			ShopMastery5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("blastsphereName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("blastsphereDesc");
			
			if (count == 0) ShopMainIconProgressImage.image = null;
			else ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_7") as Texture;
			break;
		}
		
		// Same price rule as the other tabs: -1 shows maxed, up to 100 coins, otherwise rice.
		int prise = _shop.getPrice(shopStatusButtonPressed, shopIconContainerButtonPressed);
		
		if (prise != -1)
		{
			ShopBuyForMaxedLabel.enabled = false;
			ShopPriceLabel.enabled = true;
			ShopBuyForLabel.enabled = true;

			// check if coins or rice is needed
			if (prise < 101)
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_on") as Texture2D;
			}
			else
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_on") as Texture2D;
			}

			ShopPriceLabel.label.text = prise.ToString();
		}
		else
		{
			ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_maxed") as Texture2D;
			ShopMainIconBuyButton.style.active.background = null;

			ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("maxedButton");
			ShopBuyForMaxedLabel.enabled = true;
			ShopPriceLabel.enabled = false;
			ShopBuyForLabel.enabled = false;
		}
		
		
		// This override runs after the price styling on purpose. Mastery slots 4 and 5 that are
		// not yet owned get the paid-unlock button textures instead.
		if (shopIconContainerButtonPressed == 4 && shopStatusButtonPressed == 3)
		{
			if (PlayerPrefs.GetInt("BonusThundererCount") == 0)
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/buy_button_pushed1") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/buy_button1") as Texture2D;
			}
		}
		else if (shopIconContainerButtonPressed == 5 && shopStatusButtonPressed == 3)
		{
			if (PlayerPrefs.GetInt("BonusChifieldCount") == 0)
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/buy_button_pushed1") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/buy_button1") as Texture2D;
			}
		}
		
		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
	}
	
	/// <summary>
	/// Same flow as loadDoughnutsBonusContainerItem, but for the ninja bonus keys, icons and
	/// descriptions.
	/// </summary>
	public void loadNinjaBonusContainerItem()
	{
		print("loadNinjaBonusContainerItem");
		
		SetStateBuyButtonInShop(true);
		
		disSelectAllIcons();
		int count = 0;
		switch (shopIconContainerButtonPressed)
		{
		case 1:
			count = PlayerPrefs.GetInt("BonusMoreRiceCount");
			setSectionsCount(count, Shop1IconCountSelectionImage);
			Shop1IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_rice") as Texture;
			ShopMainIconImage.image = Shop1IconImage.image;
			Shop1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("greedyName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("greedyDesc");
			break;
		case 2:
			count = PlayerPrefs.GetInt("BonusRubberSuspendersCount");
			setSectionsCount(count, Shop2IconCountSelectionImage);
			Shop2IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_rogatka") as Texture;
			ShopMainIconImage.image = Shop2IconImage.image;
			Shop2IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("suspendersName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("suspendersDesc");
			break;
		case 3:
			count = PlayerPrefs.GetInt("BonusSpringenessCount");
			setSectionsCount(count, Shop3IconCountSelectionImage);
			Shop3IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_bouncing") as Texture;
			ShopMainIconImage.image = Shop3IconImage.image;
			Shop3IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("bounceName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("bounceDesc");
			break;
		case 4:
			count = PlayerPrefs.GetInt("BonusFighterCount");
			setSectionsCount(count, Shop4IconCountSelectionImage);
			Shop4IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_samurai") as Texture;
			ShopMainIconImage.image = Shop4IconImage.image;
			Shop4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("fighterName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("fighterDesc");
			break;
		case 5:
			count = PlayerPrefs.GetInt("BonusStrengthCount");
			setSectionsCount(count, Shop5IconCountSelectionImage);
			Shop5IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_sila") as Texture;
			ShopMainIconImage.image = Shop5IconImage.image;
			Shop5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("strengthName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("strengthDesc");
			break;
		case 6:
			count = PlayerPrefs.GetInt("BonusSpeedCount");
			setSectionsCount(count, Shop6IconCountSelectionImage);
			Shop6IconImage.image = Resources.Load("ShopScreen/shop_icons/shop_icon_speed") as Texture;
			ShopMainIconImage.image = Shop6IconImage.image;
			Shop6IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_icon") as Texture;
			ShopNameDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("speedName");
			ShopTextDescriptionLabel.label.text = LocalizationManager.Instance.GetTextByTag("speedDesc");
			break;
		}
		
		ShopMainIconProgressImage.image = Resources.Load("ShopScreen/shop_new/shop_upgrade_grid_" + count) as Texture;
		
		int prise = _shop.getPrice(shopStatusButtonPressed, shopIconContainerButtonPressed);
		
		if (prise != -1)
		{
			ShopBuyForMaxedLabel.enabled = false;
			ShopPriceLabel.enabled = true;
			ShopBuyForLabel.enabled = true;
			
			// check if coins or rice is needed
			if (prise < 101)
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_coin_on") as Texture2D;
			}
			else
			{
				ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_off") as Texture2D;
				ShopMainIconBuyButton.style.active.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_rice_on") as Texture2D;
			}
			
			ShopPriceLabel.label.text = prise.ToString();
		}
		else
		{
			ShopMainIconBuyButton.style.normal.background = Resources.Load("ShopScreen/shop_new/shop_buy_button_maxed") as Texture2D;
			ShopMainIconBuyButton.style.active.background = null;
			
			ShopBuyForMaxedLabel.label.text = LocalizationManager.Instance.GetTextByTag("maxedButton");
			ShopBuyForMaxedLabel.enabled = true;
			ShopPriceLabel.enabled = false;
			ShopBuyForLabel.enabled = false;
		}
		
		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
	}
	
	/// <summary>
	/// Loads "ShopScreen/shop_new/shop_grade_&lt;count&gt;". Resources.Load returns null for a
	/// missing asset, so an out-of-range count leaves the grade image empty.
	/// </summary>
	public void setSectionsCount(int count, iGUIImage setToImage)
	{
		setToImage.image = Resources.Load("ShopScreen/shop_new/shop_grade_" + count) as Texture;
	}
	
	/// <summary>
	/// Selects slot 1 and reloads the item view for tabs 1 to 3. On the hero tab (4) the switch has
	/// no case, so nothing is reloaded.
	/// </summary>
	public void Shop1IconButton_Click(iGUIButton caller)
	{
		print("Shop1IconButton_Click");
		shopIconContainerButtonPressed = 1;
		print (shopIconContainerButtonPressed + "-----------" + shopStatusButtonPressed);
		
		switch (shopStatusButtonPressed)
		{
		case 1:
			loadDoughnutsBonusContainerItem();
			break;
		case 2:
			loadNinjaBonusContainerItem();
			break;
		case 3:
			loadMasteryBonusContainerItem();
			break;
		}
	}
	
	public void Shop2IconButton_Click(iGUIButton caller)
	{
		print("Shop2IconButton_Click");
		shopIconContainerButtonPressed = 2;
		
		print (shopIconContainerButtonPressed + "-----------" + shopStatusButtonPressed);
		
		switch (shopStatusButtonPressed)
		{
		case 1:
			loadDoughnutsBonusContainerItem();
			break;
		case 2:
			loadNinjaBonusContainerItem();
			break;
		case 3:
			loadMasteryBonusContainerItem();
			break;
		}
	}
	
	/// <summary>
	/// Slots 3 and 6 branch only on the doughnut tab; every other tab, mastery included, loads the
	/// ninja item view.
	/// </summary>
	public void Shop3IconButton_Click(iGUIButton caller)
	{
		print("Shop3IconButton_Click");
		shopIconContainerButtonPressed = 3;

		if (shopStatusButtonPressed == 1)
		{
			loadDoughnutsBonusContainerItem();
		}
		else
		{
			loadNinjaBonusContainerItem();
		}
	}
	
	public void Shop4IconButton_Click(iGUIButton caller)
	{	
		print("Shop4IconButton_Click");
		shopIconContainerButtonPressed = 4;
		
		print (shopIconContainerButtonPressed + "-----------" + shopStatusButtonPressed);
		
		switch (shopStatusButtonPressed)
		{
		case 1:
			loadDoughnutsBonusContainerItem();
			break;
		case 2:
			loadNinjaBonusContainerItem();
			break;
		case 3:
			loadMasteryBonusContainerItem();
			break;
		}
	}
	
	public void Shop5IconButton_Click(iGUIButton caller)
	{
		print("Shop5IconButton_Click");
		shopIconContainerButtonPressed = 5;
		
		print (shopIconContainerButtonPressed + "-----------" + shopStatusButtonPressed);
		
		switch (shopStatusButtonPressed)
		{
		case 1:
			loadDoughnutsBonusContainerItem();
			break;
		case 2:
			loadNinjaBonusContainerItem();
			break;
		case 3:
			loadMasteryBonusContainerItem();
			break;
		}
	}
	
	public void Shop6IconButton_Click(iGUIButton caller)
	{
		print("Shop6IconButton_Click");
		shopIconContainerButtonPressed = 6;

		if (shopStatusButtonPressed == 1)
		{
			loadDoughnutsBonusContainerItem();
		}
		else
		{
			loadNinjaBonusContainerItem();
		}
	}
	
	/// <summary>
	/// Asks ShopScript to buy the current tab and slot and reacts to the result. priceNormal
	/// reloads the item view or toggles a skin, error results open a warning window, and two result
	/// codes start payment orders.
	/// </summary>
	public void ShopMainIconBuyButton_Click(iGUIButton caller)
	{
		returnPriceType price = _shop.buyItem(shopStatusButtonPressed, shopIconContainerButtonPressed);
		if (price == returnPriceType.priceNormal)
		{
			print("element already bought");
			switch (shopStatusButtonPressed)
			{
			case 1:
				loadDoughnutsBonusContainerItem();
				break;
			case 2:
				loadNinjaBonusContainerItem();
				break;
			case 3:
				loadMasteryBonusContainerItem();
				break;
			case 4:
				// For an owned skin the tap toggles: wearing it switches back to "Ninja",
				// otherwise it is worn. The skin animation is reloaded and the panel refreshed to
				// match.
				if (shopIconContainerButtonPressed == 1)
				{
					if ("Gentlman" != PlayerPrefs.GetString("hero"))
					{
						PlayerPrefs.SetString("hero", "Gentlman");
					}
					else
					{
						PlayerPrefs.SetString("hero", "Ninja");
					}
					
					PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
					ShopHeroGentButton_Click(null);
				}
				if (shopIconContainerButtonPressed == 2)
				{
					if ("Santa" != PlayerPrefs.GetString("hero"))
					{
						PlayerPrefs.SetString("hero", "Santa");	
						print("set santa");
					}
					else
					{
						PlayerPrefs.SetString("hero", "Ninja");
					}
					
					PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
					ShopHeroSantaButton_Click(null);
				}
				if (shopIconContainerButtonPressed == 3)
				{
					if ("Robot" != PlayerPrefs.GetString("hero"))
					{
						PlayerPrefs.SetString("hero", "Robot");
						
						print("set robot");
					}
					else
					{
						PlayerPrefs.SetString("hero", "Ninja");
					}
					
					PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
					ShopHeroRobotButton_Click(null);
				}
				break;
			}
		}
		// On the hero tab a maxed result also toggles the skin, but switches back to the
		// lower-case "ninja" and sets the price label text directly.
		if (price == returnPriceType.priceMaxed)
		{
			string itemName = null;
			if (shopStatusButtonPressed == 4)
			{
				switch (shopIconContainerButtonPressed)
				{
				case 1:
					itemName = "Gentlman";
					break;
				case 2:
					itemName = "Santa";
					break;
				case 3:
					itemName = "Robot";
					break;
				}
				if (itemName != PlayerPrefs.GetString("hero"))
				{
					PlayerPrefs.SetString("hero", itemName);
					ShopPriceLabel.label.text = "Takeoff";

					PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
				}
				else
				{
					PlayerPrefs.SetString("hero", "ninja");
					ShopPriceLabel.label.text = "Equip";

					PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
				}
			}
		}
		if (price == returnPriceType.priceError)
		{
			print("");
			window6.enabled = true;
		}
		if (price == returnPriceType.priceErrorMaxed)
		{
			print("55555555555555");
			window7.enabled = true;
		}
		// These three results return at once and skip the total refresh at the end.
		if (price == returnPriceType.price01)
		{
			print("10Coins");
			return;
		}
		if (price == returnPriceType.price02)
		{
			print("5");
			return;
		}
		if (price == returnPriceType.price03)
		{
			print("10");
			return;
		}
		// These two results start payment orders for item4 and item5; the credit arrives later
		// through OnOrderSuccess.
		if (price == returnPriceType.price04)
		{
			print("10左");
			payItem (StatisticManager.ItemId.item4);
		}
		if (price == returnPriceType.price05)
		{
			print("10右");
			payItem (StatisticManager.ItemId.item5);
		}

		ShopCoinsCountLabel.label.text = "" + PlayerPrefs.GetInt("coins");
		ShopRiceCountLabel.label.text = "" + PlayerPrefs.GetInt("score");
	}

	/// <summary>
	/// The first three slots reset to the light frame and the last three to the black frame before
	/// a loader highlights one.
	/// </summary>
	public void disSelectAllIcons()
	{
		Shop1IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default") as Texture;
		Shop2IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default") as Texture;
		Shop3IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default") as Texture;
		Shop4IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		Shop5IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
		Shop6IconSelectionImage.image = Resources.Load("ShopScreen/shop_icons/shop_selected_default_black") as Texture;
	}

	/// <summary>
	/// Resets the shop to its six-slot layout with no tab highlighted and the tab index at 0;
	/// callers set their own tab afterwards.
	/// </summary>
	public void cleanTopBarMenu()
	{
		shopStatusButtonPressed = 0;
		
		ShopDoughnutsImage.image = null;
		ShopNinjaImage.image = null;
		ShopMasteryImage.image = null;
		ShopHeroImage.image = null;
		
		Shop1IconConteiner.enabled = true;
		Shop2IconConteiner.enabled = true;
		Shop3IconConteiner.enabled = true;
		Shop4IconConteiner.enabled = true;
		Shop5IconConteiner.enabled = true;
		Shop6IconConteiner.enabled = true;
		ShopHeroConteiner.enabled = false;
		ShopMasteryConteiner.enabled = false;
		ShopMastery1IconConteiner.enabled = false;
		ShopMastery2IconConteiner.enabled = false;
		ShopMastery4IconConteiner.enabled = false;
		ShopMastery5IconConteiner.enabled = false;
	}





	
	public void ShopFreeCoins_Click(iGUIButton caller)
	{
		print("ShopFreeCoins clicked");

		print("StatisticManager.s_jo.Call(ShareContent,   )");
	}

	/// <summary>
	/// On Android the Escape key is the back button and opens the exit dialog window9. OnGUI can
	/// run several times in one frame, but enabling the window again has no further effect.
	/// </summary>
	private void OnGUI()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			window9.enabled = true;
		}
	}
	
	private void messgae(string str)
	{
		print(str);
	}
	/// <summary>
	/// Starts a payment order for item3; the reward is granted in OnOrderSuccess.
	/// </summary>
	public void button1_Click(iGUIButton caller)
	{
			print("  YES");
			payItem (StatisticManager.ItemId.item3);
	}


	public void image3_Click(iGUIImage caller)
	{
		print("image3_Click--------------");
		PlayerPrefs.SetInt("guide2",1);
		window3.enabled = false;
		image3.enabled = false;
		MMStoryButton_Click(null);
	}

	/// <summary>
	/// Closes window2. If the offer was never bought and the window1_4 step has not run, it opens
	/// that step once and starts its pointer animation.
	/// </summary>
	public void button2_Click(iGUIButton caller)
	{
		window2.enabled = false;
		if(PlayerPrefs.GetInt("FristWindow2")==0&&PlayerPrefs.GetInt("FristWindow1_4")==0){
			window1_4.enabled = true;
			
			PlayerPrefs.SetInt("FristWindow1_4",1);
			
			StartCoroutine(StartAnim4());
		}
		print("  NO");
	}
	
	/// <summary>
	/// True only on the first launch, when Start has just stored 1 under "galrafen_frist".
	/// </summary>
	private bool isFristGame(){
		return PlayerPrefs.GetInt("galrafen_frist")==1;
	}

	public void button3_Click(iGUIButton caller)
	{
		print("YES");
		payItem (StatisticManager.ItemId.item7);
	}

	public void button4_Click(iGUIButton caller)
	{
		print("NO");
		window4.enabled = false;
	}
	
	/// <summary>
	/// Closes window5 after logging the text typed into textfield1.
	/// </summary>
	public void button5_Click(iGUIButton caller)
	{

		window5.enabled = false;
		print(textfield1.value);
		print("YES");
	}
	
	public void button6_Click(iGUIButton caller)
	{

		window5.enabled = false;
		print("NO");
	}
	
	public void button7_Click(iGUIButton caller)
	{
		print("YES");
		payItem (StatisticManager.ItemId.item6);
	}
	
	public void button8_Click(iGUIButton caller)
	{
		print("NO");
		window6.enabled = false;
	}
	
	public void button9_Click(iGUIButton caller)
	{
		print("YES");
		payItem (StatisticManager.ItemId.item15);
	}
	
	public void button10_Click(iGUIButton caller)
	{
		print("NO");
		window7.enabled = false;
	}

	/// <summary>
	/// Each gift button only opens its own offer window; buttons 1 to 3 open windows 6, 7 and 4.
	/// </summary>
	public void MMGiftButton1_Click(iGUIButton caller)
	{
		print("MMGiftButton1_Click");
			window6.enabled = true;
	}

	public void MMGiftButton2_Click(iGUIButton caller)
	{

		print("MMGiftButton2_Click");
			window7.enabled = true;
	}

	public void MMGiftButton3_Click(iGUIButton caller)
	{
		
		print("MMGiftButton3_Click");
			window4.enabled = true;
	}

	/// <summary>
	/// Daily gift window. "GiftString" holds the last claim date as "year,month,day". An empty
	/// value makes the first reward claimable. A malformed value makes int.Parse throw, and fewer
	/// than three parts fail on the array index.
	/// </summary>
	public void MMGiftButton4_Click(iGUIButton caller)
	{
		print("MMGiftButton4_Click");

			window8.enabled = true;

		string endDate = PlayerPrefs.GetString ("GiftString");

		if (endDate == null || endDate.Equals (string.Empty)) {
			button13.passive = false;
			initImageView(0);
		} else {
						//读取上次时间
						string[] endDates = endDate.Split (new string[]{"," }, System.StringSplitOptions.RemoveEmptyEntries);

						// The saved date is midnight while now includes the time of day. A claim
						// at 23:00 followed by a visit at 00:30 the next day gives ts.Days 1, so
						// the next reward is already claimable.
						DateTime oldDate = new DateTime(int.Parse(endDates [0]), int.Parse(endDates [1]), int.Parse (endDates [2]));

						DateTime nowDate = System.DateTime.Now;
						

						// get timespan between the two days
						TimeSpan ts = nowDate - oldDate;
						// At least one whole day since the last claim marks day giftCount % 7 and
						// enables the claim button. Otherwise the last claimed day, (giftCount -
						// 1) % 7, is marked and the button is made passive.
						print("----------------" + nowDate.ToString() + "     ,  " + oldDate.ToString()+"   ts.Days:"+ ts.Days );
						if (ts.Days >= 1) {

								int giftCount = PlayerPrefs.GetInt ("GiftCount");

								initImageView (giftCount % 7);

								button13.passive = false;

								print("--------------------------------- ========="+giftCount);
						} else {

						int giftCount = PlayerPrefs.GetInt ("GiftCount");
						//设置视图
						initImageView ((giftCount-1)%7);

							button13.passive = true;

							button13.style.normal.background = Resources.Load("MainMenu/image18_2") as Texture2D;
						}
			}
	}
	public void button11_Click(iGUIButton caller)
	{
		print ("button11_Click");
		window8.enabled = false;
	}
	public void button12_Click(iGUIButton caller)
	{
		print ("button12_Click");
		
	}
	/// <summary>
	/// Claims the daily reward. A passive button returns without change, which blocks a second
	/// claim on the same day. The reward depends on GiftCount % 7.
	/// </summary>
	public void button13_Click(iGUIButton caller)
	{
		print ("button13_Click");
		if(button13.passive){
			print("--------------------------------");
			return;
		}


		int _coinsCount = PlayerPrefs.GetInt("coins");
		int _riceCount = PlayerPrefs.GetInt("score");

		int giftCount = PlayerPrefs.GetInt ("GiftCount");

		print("c ===="+_coinsCount+"   ,  S ============="+_riceCount);
		
		// The rewards cycle weekly: days 0 and 2 give 1 coin, day 4 gives 2 coins, day 6 gives 3
		// coins, and days 1, 3 and 5 give 1000, 1500 and 2000 rice. Example: GiftCount 9 → 9 % 7 =
		// 2 → 1 coin, and GiftCount becomes 10.
		switch(giftCount%7){
		case 0:
			PlayerPrefs.SetInt("coins", _coinsCount+1);
			print("--------------------------" + 1);
			break;
			
		case 1:
			PlayerPrefs.SetInt("score", _riceCount + 1000);
			print("--------------------------" + 1000);
			break;
			
		case 2:
			PlayerPrefs.SetInt("coins", _coinsCount+1);
			print("--------------------------" + 1);
			break;
			
		case 3:
			PlayerPrefs.SetInt("score", _riceCount + 1500);
			print("--------------------------" + 1500);
			break;
			
		case 4:
			PlayerPrefs.SetInt("coins", _coinsCount+2);
			print("--------------------------" + 2);
			break;
			
		case 5:
			PlayerPrefs.SetInt("score", _riceCount + 2000);
			print("--------------------------" + 2000);
			break;
			
		case 6:
			PlayerPrefs.SetInt("coins", _coinsCount+3);
			print("--------------------------" + 3);
			break;
		}

		// Today's date is stored without leading zeros, in the same comma format
		// MMGiftButton4_Click parses.
		DateTime nowDate = System.DateTime.Now;
		string str = nowDate.Year+","+nowDate.Month+","+nowDate.Day;



		PlayerPrefs.SetInt ("GiftCount", giftCount + 1);
		PlayerPrefs.SetString ("GiftString", str);
		


		button13.passive = true;
		
		button13.style.normal.background = Resources.Load("MainMenu/image18_2") as Texture2D;

	}
	
	public void button14_Click(iGUIButton caller)
	{
		print("button14_Click");
		window5.enabled = true;
		PlayerPrefs.SetInt("guide1",1);
	}
	/// <summary>
	/// Closes the gift window. The first time, while "guide1" is still 0, it also opens window1 and
	/// starts the image1 bobbing animation.
	/// </summary>
	public void button15_Click(iGUIButton caller)
	{
		print ("button15_Click");
		window8.enabled = false;
		
		if(PlayerPrefs.GetInt("guide1")==0){
			PlayerPrefs.SetInt("guide1",1);
			this.window1.enabled = true;
			
			StartCoroutine(StartAnim());
		}
	}

	public void image11_Click(iGUIImage caller)
	{
		image1_1_Click (null);
	}

	/// <summary>
	/// Tutorial step 1: selects the first doughnut item, and on the first pass swaps window1_1 for
	/// window1_2, which points at the buy button.
	/// </summary>
	public void image1_1_Click(iGUIImage caller)
	{
		ShopDoughnutsButton_Click(null);
		Shop1IconButton_Click(null);
		
		
		if(PlayerPrefs.GetInt("FristWindow1_1")==0){
			PlayerPrefs.SetInt("FristWindow1_1",1);
			window1_1.enabled = false;
			Container_1.enabled = false;
			window1_2.enabled = true;
			StartCoroutine(StartAnim2());
		}
	}



	public void image22_Click(iGUIImage caller)
	{
		image1_2_Click (null);
	}
	/// <summary>
	/// Tutorial buy step: it buys the selected item, then the two flags below pick the next step.
	/// The first tap sets "FristWindow1_2", and a later tap, with that flag set, sets
	/// "FristWindow1_5". Both blocks never run in the same call.
	/// </summary>
	public void image1_2_Click(iGUIImage caller)
	{
		ShopMainIconBuyButton_Click(null);
		
		if(PlayerPrefs.GetInt("FristWindow1_5")==0&&PlayerPrefs.GetInt("FristWindow1_2")==1){
			PlayerPrefs.SetInt("FristWindow1_5",1);

			window1_2.enabled = false;

			StartCoroutine(StartIMAnim());
		}
		
		if(PlayerPrefs.GetInt("FristWindow1_2")==0){
			PlayerPrefs.SetInt("FristWindow1_2",1);

			window1_2.enabled = false;



			StartCoroutine(StartIMAnim());
		}
	}

	/// <summary>
	/// The loop body runs once, because playing is cleared inside it. It plays a sound, shows three
	/// frames and waits 0.8 s, then moves to the mastery step if "FristWindow1_5" is set, or else
	/// to the ninja step window1_3.
	/// </summary>
	private IEnumerator StartIMAnim()
	{
		im.enabled = true;

		bool playing = true;
		while (playing) {

			EffectsManager.Instance.SoundsSource [0].Play (EffectsManager.Instance.AudioClips.NinjaMasterAudio, false);
				
						im.image = Resources.Load ("MainMenu/image_112") as Texture2D;
						yield return new WaitForSeconds (0.3f);
						im.image = Resources.Load ("MainMenu/image_113") as Texture2D;
						yield return new WaitForSeconds (0.3f);
						im.image = Resources.Load ("MainMenu/image_114") as Texture2D;
						yield return new WaitForSeconds (0.2f);
						im.enabled = false;
						playing = false;
						yield return new WaitForSeconds (0.8f);
			
						if (PlayerPrefs.GetInt ("FristWindow1_5") == 1) {
								ShopMasteryButton_Click (null);
								Shop1IconButton_Click (null);
								window1_5.enabled = true;
								Container_3.enabled = true;
								StartCoroutine (StartAnim5 ());
						}

			if (PlayerPrefs.GetInt ("FristWindow1_2") == 1 && PlayerPrefs.GetInt ("FristWindow1_5") != 1) {
				Container_2.enabled = true;
				window1_3.enabled = true;
				StartCoroutine (StartAnim3 ());
			}

		}
	}
	
	/// <summary>
	/// Grows the handle from scale 0.5 to 1 and back in steps of 0.05, 0.3 s apart. One 20-step
	/// cycle is 6 s of game time, 4 s real at timeScale 1.5.
	/// </summary>
	private IEnumerator StartHandle()
	{
	while (true) {
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.5f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.55f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.6f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.65f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.7f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.75f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.8f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.85f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.9f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.95f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(1f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.95f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.9f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.85f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.8f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.75f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.7f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.65f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.6f);
				yield return new WaitForSeconds (0.3f);
				handle.setScale(0.55f);
		}
	}


	public void image33_Click(iGUIImage caller)
	{
		image1_3_Click (null);
	}

	/// <summary>
	/// Tutorial ninja step: selects the first ninja item, and on the first pass returns to
	/// window1_2 for the buy pointer.
	/// </summary>
	public void image1_3_Click(iGUIImage caller)
	{
		ShopNinjaButton_Click(null);
		Shop1IconButton_Click(null);
		
		if(PlayerPrefs.GetInt("FristWindow1_3")==0){
			PlayerPrefs.SetInt("FristWindow1_3",1);
			window1_3.enabled = false;
			Container_2.enabled = false;
			window1_2.enabled = true;
			StartCoroutine(StartAnim2());
		}
	}

	
	public void image44_Click(iGUIImage caller)
	{
		image1_4_Click (null);
	}
	
	/// <summary>
	/// Closes the window1_4 step and starts a free story run through image1_Click, then sets
	/// "FristWindow1_5" so PhysicalReduce charges stamina from then on.
	/// </summary>
	public void image1_4_Click(iGUIImage caller)
	{
		window1_4.enabled = false;
		image1_Click(null);
		
		if(PlayerPrefs.GetInt("FristWindow1_5")==0){
			PlayerPrefs.SetInt("FristWindow1_5",1);
			
			
		}
	}
	
	public void image55_Click(iGUIImage caller)
	{
		image1_5_Click (null);
	}
	
	/// <summary>
	/// Tutorial hero step: opens the hero tab and moves to the last pointer, window1_6. The
	/// following Shop1IconButton_Click has no hero case and changes nothing.
	/// </summary>
	public void image1_5_Click(iGUIImage caller)
	{
		ShopHeroButton_Click(null);
		Shop1IconButton_Click(null);
		window1_5.enabled = false;
		Container_3.enabled = false;
		window1_6.enabled = true;
		Container_4.enabled = true;
		StartCoroutine(StartAnim6());	
	}

	public void image666_Click(iGUIImage caller)
	{
		image1_6_Click (null);
	}
	/// <summary>
	/// Ends the shop tutorial by hiding the last pointer and showing window2.
	/// </summary>
	public void image1_6_Click(iGUIImage caller)
	{
		window1_6.enabled = false;
		Container_4.enabled = false;
		window2.enabled = true;
		StartCoroutine(StartAnim2());
	}
	
	
	public void button9_09_Click(iGUIButton caller)
	{

		window9.enabled = false;

	}

	/// <summary>
	/// Quit path. It saves the current time and the seconds left on the stamina countdown, which
	/// Start loads into times on the next launch, then exits.
	/// </summary>
	public void button10_09_Click(iGUIButton caller)
	{
		PlayerPrefs.SetString ("phtime",System.DateTime.Now.ToString());
		PlayerPrefs.SetInt ("label4s",endTime);
		Application.Quit();
	}

	public void image6_6_Click(iGUIImage caller)
	{
		print("StatisticManager.s_jo.Call(CallPhone, 00000000000)");
	}

	/// <summary>
	/// Starts a mode-2 story run through MMStoryButton1_Click, which spends stamina, and then
	/// closes window1.
	/// </summary>
	public void button66_Click(iGUIButton caller)
	{
		MMStoryButton1_Click (null);
		window1.enabled = false;
	}

	public void CallPhone_Click(iGUIButton caller)
	{
		image6_6_Click (null);
	}

	/// <summary>
	/// Opens the lottery window with the wheel reset to 0°.
	/// </summary>
	public void MMSettingsButton2_Click(iGUIButton caller)
	{
		print ("---------------MMSettingsButton2_Click");
		LotteryWindow.enabled = true;
		image_1.setRotation(0);
	}

	public void LotteryClose_Click(iGUIButton caller)
	{
		print ("---------------LotteryClose_Click");
		LotteryWindow.enabled = false;
	}



	/// <summary>
	/// Each spin costs 2 coins; with fewer, window7 opens and nothing is spent. While reStarat is
	/// false, further taps are ignored, and the spin and close buttons are made passive until the
	/// prize animation ends.
	/// </summary>
	public void image_11_Click(iGUIButton caller)
	{
		print ("---------------image_11_Click");
		if (reStarat) {
						if (PlayerPrefs.GetInt ("coins") >= 2) {

								PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 2);
			
								print ("StatisticManager.s_jo.Call(UMGameAgentBuy, 1018)");
						} else {
								window7.enabled = true;
								return;
						}
			
						image_11.passive = true;
						LotteryClose.passive = true;
						reStarat = false;
						StartRotation ();
				}
	}

	/// <summary>
	/// Chooses the prize before the wheel moves. Random.Range with ints excludes its upper bound,
	/// so index is 0..5, and the same index picks both the fast-phase length and the reward.
	/// </summary>
	private void StartRotation()
	{
		rotation = 0;
		first = true;
		image_1.setRotation(0);
		// The steps total 25 + fast + 20 + 4, at 20° each. Index 0 gives 149 steps = 2980°, which
		// stops at 100°. Each later entry is 3 steps (60°) shorter, so the six stops are 100, 40,
		// 340, 280, 220 and 160°.
		int[] fastSpinStepsByPrize = new int[] { 100, 97, 94,91,88,85};
		index = UnityEngine.Random.Range(0, fastSpinStepsByPrize.Length);


		print("index ==========" + index);

		fastSpinSteps = fastSpinStepsByPrize[index];
		StartCoroutine(SpinWheel());
	}

	/// <summary>
	/// Four phases with waits of 0.1, 0.005, 0.05 and 0.3 s. A WaitForSeconds shorter than one
	/// frame still waits a frame, so at 20 fps the fast phase moves about one step per frame.
	/// </summary>
	private IEnumerator SpinWheel()
	{
		while (first)
		{
			count++;
			yield return new WaitForSeconds(0.1f);
			rotation += 20;
			image_1.setRotation(rotation % 360);
			if (count == 25)
			{
				first = false;
				second = true;
				count = 0;
			}
		}

		while (second)
		{
			count++;
			yield return new WaitForSeconds(0.005f);
			rotation += 20;
			image_1.setRotation(rotation % 360);
			if (count == fastSpinSteps)
			{
				second = false;
				third = true;
				count = 0;
			}
		}

		while (third)
		{
			count++;
			yield return new WaitForSeconds(0.05f);
			rotation += 20;
			image_1.setRotation(rotation % 360);
			if (count == 20)
			{
				third = false;
				four = true;
				count = 0;
			}
		}

		while (four)
		{
			count++;
			yield return new WaitForSeconds(0.3f);
			rotation += 20;
			image_1.setRotation(rotation % 360);
			if (count == 4)
			{
				first = false;
				second = false;
				third = false;
				four = false;
				count = 0;
			}
		}

		// The wheel has stopped. The index drawn in StartRotation now grants its prize and pulses
		// the matching image.
		EffectsManager.Instance.SoundsSource[0].Play(EffectsManager.Instance.AudioClips.NinjaMasterAudio, false);

		if (index == 0)
		{
			int coins = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt("coins", coins + 1);
			StartCoroutine(StartScaleAnimImage(image_2));
		}
		else if (index == 1)
		{
			int score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt("score", score + 1000);
			StartCoroutine(StartScaleAnimImage(image_9));
		}
		else if (index == 2)
		{
			int score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt("score", score + 500);
			StartCoroutine(StartScaleAnimImage(image_8));
		}
		else if (index == 3)
		{
			// Stamina prizes are added with no cap, so they can push "label4" above 10;
			// powerUpdate adds nothing while it is 10 or more.
			int label_hp = PlayerPrefs.GetInt("label4");
			PlayerPrefs.SetInt("label4", label_hp + 3);
			label4.label.text = (label_hp+3)+"";
			StartCoroutine(StartScaleAnimImage(image_6));
		}
		else if (index == 4)
		{
			int label_hp = PlayerPrefs.GetInt("label4");
			PlayerPrefs.SetInt("label4", label_hp + 1);
			label4.label.text = (label_hp+1)+"";
			StartCoroutine(StartScaleAnimImage(image_5));
		}
		else if (index == 5)
		{
			int coins = PlayerPrefs.GetInt("coins");
			PlayerPrefs.SetInt("coins", coins + 3);
			StartCoroutine(StartScaleAnimImage(image_3));
		}
	}

	/// <summary>
	/// Pulses the prize image ten times, 0.2 s per pulse, then unlocks the wheel by restoring
	/// reStarat and the spin and close buttons. The image is left at scale 0.9.
	/// </summary>
	private IEnumerator StartScaleAnimImage(iGUIImage image)
	{
		int count = 0;
		bool pulsing = true;
		while (pulsing)
		{
			count++;
			yield return new WaitForSeconds(0.1f);
			image.setScale(1f);
			yield return new WaitForSeconds(0.1f);
			image.setScale(0.9f);
			if (count >= 10)
			{
				pulsing = false;
			}
		}
		reStarat = true;
		image_11.passive = false;
		LotteryClose.passive = false;
	}

	public void button10_8_Click(iGUIButton caller)
	{
		window88.enabled = false;
	}
	
	/// <summary>
	/// Sends an order request for the item to StatisticManager with this GameObject. The
	/// single-string handlers OnOrderSuccess, OnOrderFailed and OnHasAuth below process the
	/// outcome.
	/// </summary>
	public void payItem (StatisticManager.ItemId item)
	{
		StatisticManager.Instance.mmHandle(StatisticManager.mmFunc.order_n, item, gameObject);
	}

	//支付成功回掉方法
	private void OnOrderSuccess (string result)
	{
		// The result string is compared with mmAppId plus a two-digit suffix, and each match
		// grants its bundle and opens the confirmation window88. A result matching none of them
		// changes nothing.
		print ("OnOrderSuccess-----------------------------result = " + result);

		// "07" closes window4 and grants 12 coins plus 6000 rice; "15" closes window7 and grants 5
		// stamina plus 10 coins.
		if ((StatisticManager.mmAppId+"07").Equals (result)) {
						
						window4.enabled = false;
						window88.enabled = true;
						
						int _coinsCount = PlayerPrefs.GetInt ("coins");
						int _riceCount = PlayerPrefs.GetInt ("score");
						
						PlayerPrefs.SetInt ("coins", _coinsCount + 12);
						PlayerPrefs.SetInt ("score", _riceCount + 6000);
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 10, 1007)");
				} else if ((StatisticManager.mmAppId+"15").Equals (result)) {
						
						window7.enabled = false;
						window88.enabled = true;

						PlayerPrefs.SetInt ("label4", PlayerPrefs.GetInt ("label4") + 5);
						PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 10);
						label4.label.text = PlayerPrefs.GetInt("label4")+"";
						ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");
						ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");

						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 5, 1015)");
				} else if ((StatisticManager.mmAppId+"06").Equals (result)) {
						
						window6.enabled = false;
						window88.enabled = true;
						
						PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 5000);
						PlayerPrefs.SetInt ("label4", PlayerPrefs.GetInt ("label4") + 5);
						label4.label.text = PlayerPrefs.GetInt("label4")+"";

						ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");

						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 5, 1006)");
				} else if ((StatisticManager.mmAppId+"01").Equals (result)) {
						
						window88.enabled = true;
						
						PlayerPrefs.SetInt ("label4", PlayerPrefs.GetInt ("label4") + 5);

						label4.label.text = PlayerPrefs.GetInt("label4")+"";
			
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 2, 1001)");
				} else if ((StatisticManager.mmAppId+"10").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 7000);

						ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");
			
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 6, 1010)");
				} else if ((StatisticManager.mmAppId+"11").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 13000);
			
						ShopRiceCountLabel.label.text = ""+PlayerPrefs.GetInt("score");
			
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 10, 1011)");
				} else if ((StatisticManager.mmAppId+"12").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 12);
			
						ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
			
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 6, 1012)");
				} else if ((StatisticManager.mmAppId+"13").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 25);
			
						ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
			
						print ("StatisticManager.s_jo.Call(UMGameAgentPay, 12, 1013)");
				} else if ((StatisticManager.mmAppId+"14").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 75);

						ShopCoinsCountLabel.label.text = ""+PlayerPrefs.GetInt("coins");
				} else if ((StatisticManager.mmAppId+"03").Equals (result)) {
						window2.enabled = false;
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("FristWindow2", 1);
						PlayerPrefs.SetInt ("BonusThunderAttackCount", 6);
						PlayerPrefs.SetInt ("BonusStormBlastCount", PlayerPrefs.GetInt ("BonusStormBlastCount") + 1);
			
						ShopMasteryButton_Click (null);
			
						if (PlayerPrefs.GetInt ("FristWindow1_4") == 0) {
								window1_4.enabled = true;
				
								PlayerPrefs.SetInt ("FristWindow1_4", 1);

								StartCoroutine (StartAnim4 ());
						}

				} else if ((StatisticManager.mmAppId+"08").Equals (result)) {

						window88.enabled = true;

						PlayerPrefs.SetString ("hero", "Santa");
						PlayerPrefs.SetInt ("BonusSanta", 1);
						
						PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
						
						ShopHeroGentButton_Click(null);

				} else if ((StatisticManager.mmAppId+"09").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetString ("hero", "Robot");
						PlayerPrefs.SetInt ("BonusRobot", 1);
			
						PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
			
						ShopHeroGentButton_Click(null);

				} else if ((StatisticManager.mmAppId+"04").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("BonusThundererCount", 1);
			
						ShopMasteryButton_Click(null);
			
						StatisticManager.s_jo.Call("UMGameAgentPay", new object[]{5,1004});

				} else if ((StatisticManager.mmAppId+"05").Equals (result)) {
						
						window88.enabled = true;
			
						PlayerPrefs.SetInt ("BonusChifieldCount", 1);
			
						ShopMasteryButton_Click(null);
			
						StatisticManager.s_jo.Call("UMGameAgentPay", new object[]{5,1005});

				}
	}

	//支付失败回掉方法
	private void OnOrderFailed (string result)
	{
		print ("OnOrderFailed-----------------------------result = " + result);
	}


	//支付成功回掉方法
	private void OnHasAuth (string result)
	{
		window2.enabled = false;
		
		PlayerPrefs.SetInt ("FristWindow2", 1);
		
		if (PlayerPrefs.GetInt ("FristWindow1_4") == 0) {
			window1_4.enabled = true;
			
			PlayerPrefs.SetInt ("FristWindow1_4", 1);
			
			StartCoroutine (StartAnim4 ());
		}
		

	}
}
