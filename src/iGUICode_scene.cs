/*
 * Runs the in-game iGUI layer of a Unity scene. It holds references to the scene's windows,
 * containers, labels and images, and shows or hides them from button callbacks and from calls by
 * other scripts. Play is stopped by setting Time.timeScale to 0 together with GameServer's
 * globalPause flag, and resumed by setting timeScale back to 1.5 and clearing the flag. Start
 * reads PlayerPrefs (hero, mode, pause-shop flag) to pick which widgets exist, and Update and
 * FixedUpdate then poll the NinjaController and PlayerPrefs each frame to drive cooldowns, pulsing
 * icons and the sliding tips image. Coins, score and bonus counts live in PlayerPrefs shared with
 * other scenes, and purchases go out through StatisticManager.mmHandle, with OnOrderSuccess and
 * OnOrderFailed reacting to result strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using iGUI;
using Prime31;
using com.iGUISampleGame;

public class iGUICode_scene : MonoBehaviour {
	
	[HideInInspector]
	public iGUIImage image7;
	
	
	public iGUIContainer GameEndContainer1;
	
	public iGUIContainer GameEndContainer2;
	
	/// <summary>
	/// Reset to 0 in Start and raised by one on each showGameEndScreen call.
	/// </summary>
	int GameEndCount = 0;
	
	[HideInInspector]
	public iGUIButton button6;
	
	[HideInInspector]
	public iGUIImage image6;
	
	[HideInInspector]
	public iGUIContainer container1;
	
	/// <summary>
	/// Start deactivates every object in games when galrafen_model is 2, and every object in games2
	/// otherwise, so one of the two sets always ends up inactive.
	/// </summary>
	public GameObject[] games;
	
	public GameObject[] games2;
	
	/// <summary>
	/// Update hides this image once CD2 has built up one second of scaled time after it was
	/// enabled.
	/// </summary>
	public iGUIImage image5;
	
	[HideInInspector]
	public iGUILoadingIndicator loadingIndicator1;
	
	[HideInInspector]
	public iGUIImage image3;
	
	[HideInInspector]
	public iGUILabel label1_1;
	
	/// <summary>
	/// Filled from label6 when the game-over screen opens.
	/// </summary>
	public iGUILabel label1_2;
	
	[HideInInspector]
	public iGUIImage image3_1;
	
	public iGUIImage image3_2;
	
	public iGUIImage image3_3;
	
	public iGUIImage image3_4;
	
	public iGUIImage image3_5;
	
	[HideInInspector]
	public iGUIPanel panel3;
	
	[HideInInspector]
	public iGUILabel label6;
	
	/// <summary>
	/// Message line: Update clears any non-empty text after two seconds of scaled time. Several
	/// handlers empty it before opening a window.
	/// </summary>
	public iGUILabel label5;
	
	[HideInInspector]
	public iGUILabel label4;
	
	/// <summary>
	/// label9 and label10 show the hero bonus that Start picks from the stored hero name.
	/// </summary>
	public iGUILabel label9;
	
	public iGUILabel label10;
	
	[HideInInspector]
	public iGUIButton StartGameButton;
	
	[HideInInspector]
	public iGUIImage image1;
	
	/// <summary>
	/// ShowImageView shows at most one of image44, image55 and image66.
	/// </summary>
	public iGUIImage image44;
	
	public iGUIImage image55;
	
	public iGUIImage image66;
	
	[HideInInspector]
	public iGUIWindow window3;
	
	/// <summary>
	/// StartGameButton2_Click closes window3 and these three sub-windows together.
	/// </summary>
	public iGUIWindow window3_1;
	
	public iGUIWindow window3_2;
	
	public iGUIWindow window3_3;
	
	[HideInInspector]
	public iGUIWindow window11;
	
	public iGUIWindow window2;
	
	public iGUIWindow window66;
	
	public iGUIImage image11;
	
	[HideInInspector]
	public iGUIButton button66;
	
	public iGUIButton JetPackButton1;
	
	[HideInInspector]
	public iGUIButton button5;
	
	[HideInInspector]
	public iGUIContainer GameOverContainer2;
	
	/// <summary>
	/// showGameOverScreen shows this container in place of GameOverContainer2 when galrafen_model
	/// is 2.
	/// </summary>
	public iGUIContainer GameOverContainer3;
	
	[HideInInspector]
	public iGUIButton button4;
	
	public iGUIButton PauseShopButton;
	
	/// <summary>
	/// Start makes these four buttons passive while the PauseShopButton pref is 0.
	/// </summary>
	public iGUIButton PauseMMButton;
	
	public iGUIButton PauseMMButton1;
	
	public iGUIButton PauseRetryButton;
	
	public iGUIButton PauseRetryButton1;
	
	[HideInInspector]
	public iGUIButton button3;
	
	[HideInInspector]
	public iGUIButton button2;
	
	[HideInInspector]
	public iGUIButton button1;
	
	[HideInInspector]
	public iGUIImage image10;
	/// <summary>
	/// Pulse icons started from Update by PlayJetPackImage5 and PlayJetPackImage6.
	/// </summary>
	public iGUIImage JetPackImage5;
	public iGUIImage JetPackImage6;
	
	
	
	[HideInInspector]
	public iGUIWindow window1;
	
	public iGUIWindow window5;
	
	[HideInInspector]
	public iGUIPanel panel2;
	
	[HideInInspector]
	public iGUIPanel panel1;
	

	
	[HideInInspector]
	public iGUIContainer power_con;
	
	[HideInInspector]
	public iGUIImage image2;
	
	[HideInInspector]
	public iGUIScrollView scrollView1;
	
	[HideInInspector]
	public iGUILabel label3;
	
	[HideInInspector]
	public iGUILabel label2;
	
	[HideInInspector]
	public iGUILabel label1;
	
	/// <summary>
	/// Parent window enabled under every overlay screen (tutorial, pause, help, game over, game
	/// end) and disabled when play resumes.
	/// </summary>
	public iGUIWindow MainWindow;
	public iGUIContainer StoryContainer;
    public iGUIContainer MMContainer;
	public iGUIContainer PauseMenuContainer;
	public iGUIContainer HelpMenuContainer;
	public iGUIContainer LoadingContainer;
	public iGUIContainer LoadingContainer1;
	public iGUIContainer GamePlayContainer;
	public iGUIContainer GameOverContainer;
	public iGUIContainer GameEndContainer;
	public iGUIContainer AchivementsContainer;
	public iGUIContainer TetorialContainers;
	public iGUIContainer TetorialBomberContainer;
	public iGUIContainer TetorialJetPackContainer;
	public iGUIContainer TetorialLanternContainer;
	public iGUIContainer TetorialMeteorContainer;
	public iGUIContainer TetorialSamuraiContainer;
	public iGUIContainer TetorialStartContainer;
	public iGUIContainer TetorialStormContainer;
	public iGUIContainer TetorialFatContainer;
	
	/**
	 * Tutorial labels
	 * */
	public iGUILabel TetorialTextBlockBomber;
	public iGUILabel TetorialTextBlockFat;
	public iGUILabel TetorialTextBlockJetPack;
	public iGUILabel TetorialTextBlockLantern;
	public iGUILabel TetorialTextBlockMeteor;
	public iGUILabel TetorialTextBlockSamurai;
	public iGUILabel TetorialTextBlockStart;
	public iGUILabel TetorialTextBlockStorm;
	
	public iGUIImage FanWhiteBackImage;
	public iGUIImage FanRedBackImage;
	/// <summary>
	/// Lit storm charge marks, switched by updateStormView.
	/// </summary>
	public iGUIImage Storm1ActiveImage;
	public iGUIImage Storm2ActiveImage;
	public iGUIImage Storm3ActiveImage;
	public iGUIImage Storm4ActiveImage;
	public iGUIImage Storm5ActiveImage;
	public iGUIImage Storm6ActiveImage;
	public iGUIImage Storm7ActiveImage;
	
	/// <summary>
	/// Storm slot frames, switched by setStormView.
	/// </summary>
	public iGUIImage Storm1Image;
	public iGUIImage Storm2Image;
	public iGUIImage Storm3Image;
	public iGUIImage Storm4Image;
	public iGUIImage Storm5Image;
	public iGUIImage Storm6Image;
	public iGUIImage Storm7Image;
	public iGUIWindow window6;
	public iGUIWindow window7;
	/// <summary>
	/// Texture chosen by setStormBackImage from the strike progress.
	/// </summary>
	public iGUIImage StormBackgroundFillImage;
	public iGUIImage StormBackgroundEmptylmage;
	public iGUIButton JetPackButton;
	public iGUIImage JetPackImage;
	public iGUIButton StormStrikeButton;
	public iGUIImage ProgressBarDoor;
	public iGUIImage ProgressBarBack;
	public iGUIImage ProgressBarHero;
	/// <summary>
	/// Current score text from setScoreLabel. showGameOverScreen copies it into the round count and
	/// label1_1.
	/// </summary>
	public iGUILabel RiceIndicatorLabel;
	/// <summary>
	/// TipsImage texture is cycled by setTipsImage, and TipsMasterImage is slid in and out by
	/// FixedUpdate.
	/// </summary>
	public iGUIImage TipsImage;
	public iGUIImage TipsMasterImage;
	public iGUILabel PauseShopLabel;
	public iGUILabel PauseRetryLabel;
	public iGUILabel PauseMainMenuLabel;
	public iGUILabel PauseBackLabel;
	public iGUILabel PausePauseLabel;
	public iGUILabel GameOverShopLabel;
	public iGUILabel GameOverMainMenuLabel;
	public iGUILabel GameOverRetryLabel;
	public iGUILabel GameOverTotalCountLabel;
	public iGUILabel GameOverRoundCountLabel;
	public iGUILabel GameOverTotalLabel;
	public iGUILabel GameOverRoundLabel;
	public iGUILabel HelpTextBlock3;
	public iGUILabel HelpTextBlock2;
	public iGUILabel HelpTextBlock1;
	
	public iGUILabel GameEndBestThrowsCountLabel;
	public iGUILabel GameEndBestThrowsLabel;
	public iGUILabel GameEndBestTimeCountLabel;
	public iGUILabel GameEndBestTimeLabel;
	public iGUILabel GameEndMainMenuLabel;
	public iGUILabel GameEndRetryLabel;
	public iGUILabel GameEndRunTimeCountLabel;
	public iGUILabel GameEndRunTimeLabel;
	public iGUILabel GameEndShareLabel;
	public iGUILabel GameEndShopLabel;
	public iGUILabel GameEndTotalThrowsCountLabel;
	public iGUILabel GameEndTotalThrowsLabel;
	public iGUILabel GameEndYouDidItLabel;
	public iGUIImage Achivement1;
	public iGUIImage Achivement2;
	public iGUIImage Achivement3;
	public iGUIImage Achivement4;
	public iGUIImage Achivement5;
	public iGUIScrollView AchivementsScrollView;
	/// <summary>
	/// Index of the story picture, kept between 0 and 4 by the story arrow buttons.
	/// </summary>
	public int storyLineImageIndex = 0;
	public iGUIButton StoryLineButton;
	[HideInInspector]
	public iGUIImage StoryHistoryImage;
	[HideInInspector]
	public iGUIRoot root1;
	/// <summary>
	/// Last clamped speedShare passed to setFanRedImage, so an unchanged value does not reload the
	/// texture.
	/// </summary>
	public float RedFanWorkIndex = 0.0f;
	NinjaController _ninja;
	AchivementsScript _achivements;
	/// <summary>
	/// Set in Awake and returned by getInstance. If more than one of these scripts is awake, the
	/// last one to run Awake is kept.
	/// </summary>
	public static iGUICode_scene instance;
	#region Properties
	public iGUIContainer ThrowContainer;
	/// <summary>
	/// Fetched in Start from ThrowContainer and used by showStartLabel.
	/// </summary>
	public ThrowCounter startAnimLabelScript;
	public Texture2D	imageTexture;
	#endregion
	static ShopScript _shop = null;
	string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	/// <summary>
	/// True during the five-second wait in DoAuthFacebook. PostMessageFacebook polls it before
	/// posting.
	/// </summary>
	private bool DoAuth = false;
	private bool ReAuth = false;
	string _charboostAppId = "YOUR_CHARTBOOST_APP_ID";
   	string _charboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
	
	public Transform _powerBar;
	/// <summary>
	/// Renderers cached in Start so showPowerBar and hidePowerBar only toggle visibility.
	/// </summary>
	Renderer _powerBarRenderer;
	public Transform _powerSlide;
	Renderer _powerSlideRenderer;
	/// <summary>
	/// One counter shared by every tip index in setTipsImage.
	/// </summary>
	int tipsFrameCount;
	/// <summary>
	/// Scratch vector for repositioning TipsMasterImage in FixedUpdate.
	/// </summary>
	public Vector2 _masterVector;
	/// <summary>
	/// Static, so it outlives the scene load. GameEndRetryButton1_Click sets it to true and
	/// GameEndRetryButton_Click sets it to false.
	/// </summary>
	public static bool isOpenDY;
	public static bool isChange;
	/// <summary>
	/// Seconds label5 has held its current text, counted in Update.
	/// </summary>
	float messageTime;
	/// <summary>
	/// Time elapsed since GamePlayHelpButton1 went passive, compared against CD in Update.
	/// </summary>
	float helpCooldownTime;
	public iGUILabel label7;
	public iGUILabel label8;
	public iGUIImage JetPackButton4;
	public float CD2;
	public iGUIWindow window8;
	/// <summary>
	/// Static flag set when ResumeWithStorm finishes.
	/// </summary>
	public static bool isOver;
	public iGUIButton GamePlayHelpButton1;
	/// <summary>
	/// Read by button77_Click to choose which first-use PlayerPrefs flag to set.
	/// </summary>
	public static AbilityType mAbilityType;
	public Transform Frist_BouncingMan;
	public iGUIWindow window4;
	/// <summary>
	/// Cooldown in scaled seconds for GamePlayHelpButton1. label7 shows the whole seconds that
	/// remain.
	/// </summary>
	public float CD = 10f;
	/// <summary>
	/// Static, and cleared by image11_Click and button77_Click.
	/// </summary>
	public static bool isimage11_Click = true;
	public static bool isAbilityType = true;
	
	#region Methods
	/// <summary>
	/// Sets instance before any Start runs, so Start methods in this and other scripts can use
	/// getInstance. Also caps rendering at 30 frames per second.
	/// </summary>
	void Awake () {
		instance = this;
		Application.targetFrameRate = 30;
	}
	
	/// <summary>
	/// Callback for the Facebook post: logs the error if there is one, otherwise dumps the result
	/// object.
	/// </summary>
	private void completionHandler( string error, object result )
	{
		if( error != null ) {
			Debug.LogError( error );
		}
		else {
			Prime31.Utils.logObject( result );
		}
	}
	
	/// <summary>
	/// The hero name is matched exactly, so an empty or unknown name leaves label9 and label10 with
	/// their authored text. getInstance already returns this object because Awake has run.
	/// </summary>
	void Start () {
		GameEndCount = 0;
		string hero = PlayerPrefs.GetString("hero");
		
		if(hero == "Ninja")
		{
			getInstance().label9.label.text = string.Empty;
			getInstance().label10.label.text = string.Empty;
		}
		if(hero == "Gentlman")
		{
			getInstance().label9.label.text = string.Empty;
			getInstance().label10.label.text = "+5%";
		}
		if(hero == "Santa")
		{
			getInstance().label9.label.text = "+5%";
			getInstance().label10.label.text = "+5%";
		}
		if(hero == "Robot")
		{
			getInstance().label9.label.text = "+10%";
			getInstance().label10.label.text = "+10%";
		}

		
		// Mode 2 sets BonusThunderAttackCount to -1, hides the help and jet-pack controls and
		// deactivates games. Any other mode keeps those controls and deactivates games2.
		if(PlayerPrefs.GetInt("galrafen_model") == 2)
		{
			PlayerPrefs.SetInt("BonusThunderAttackCount", -1);
			GamePlayHelpButton1.enabled = false;
			JetPackButton.enabled = false;
			JetPackImage.enabled = false;
			for(int i = 0; i < games.Length; i++)
			{
				games[i].SetActive(false);
			}
		}
		else
		{
			GamePlayHelpButton1.enabled = true;
			JetPackButton.enabled = true;
			JetPackImage.enabled = true;
			for(int i = 0; i < games2.Length; i++)
			{
				games2[i].SetActive(false);
			}
		}
		// Mode 1 additionally hides the three progress-bar images.
		if(PlayerPrefs.GetInt("galrafen_model") == 1)
		{
			ProgressBarDoor.enabled = false;
			ProgressBarBack.enabled = false;
			ProgressBarHero.enabled = false;
		}
		// window4 opens at start only when FristHelpClose is stored as 1.
		if(PlayerPrefs.GetInt("FristHelpClose") == 1)
		{
			window4.enabled = true;
		}
		root1.dynamicFontResizing = true;
		_achivements = AchivementsScript.getInstance();
		// The achievement slots start empty because updateAchivements decides where to place each
		// texture by checking Achivement1 for null.
		Achivement1.image 	= null;
		Achivement2.image 	= null;
		Achivement3.image 	= null;
		Achivement4.image 	= null;
		Achivement5.image 	= null;
		AchivementsContainer.enabled = false;
		//Init Player
		_ninja				= GameObject.FindGameObjectWithTag("NinjaController").GetComponent<NinjaController>();
        // _ninja on the line above comes from the object tagged NinjaController, and most handlers
        // dereference it without a check, so the scene must contain one. ThrowCounter must sit on
        // ThrowContainer's own GameObject.
        startAnimLabelScript= ThrowContainer.GetComponent<ThrowCounter>();
		// Font sizes are computed once here. The tutorial and game-end methods recompute them for
		// their own labels after setting localized text.
		FontsManager.Instance.CalculateFontSize(label9);
		FontsManager.Instance.CalculateFontSize(RiceIndicatorLabel);
		FontsManager.Instance.CalculateFontSize(PauseShopLabel);
		FontsManager.Instance.CalculateFontSize(PauseRetryLabel);
		FontsManager.Instance.CalculateFontSize(PauseMainMenuLabel);
		FontsManager.Instance.CalculateFontSize(PauseBackLabel);
		FontsManager.Instance.CalculateFontSize(PausePauseLabel);
		FontsManager.Instance.CalculateFontSize(GameOverShopLabel);
		FontsManager.Instance.CalculateFontSize(GameOverMainMenuLabel);
		FontsManager.Instance.CalculateFontSize(GameOverRetryLabel);
		FontsManager.Instance.CalculateFontSize(GameOverTotalLabel);
		FontsManager.Instance.CalculateFontSize(GameOverRoundLabel);
		FontsManager.Instance.CalculateFontSize(HelpTextBlock3);
		FontsManager.Instance.CalculateFontSize(HelpTextBlock2);
		FontsManager.Instance.CalculateFontSize(HelpTextBlock1);
		FontsManager.Instance.CalculateFontSize(GameOverTotalCountLabel);
		FontsManager.Instance.CalculateFontSize(GameOverRoundCountLabel);
		FontsManager.Instance.CalculateFontSize(label6);
		FontsManager.Instance.CalculateFontSize(label5);
		FontsManager.Instance.CalculateFontSize(label1_1);
		FontsManager.Instance.CalculateFontSize(label10);
		FontsManager.Instance.CalculateFontSize(label1_2);
		FontsManager.Instance.CalculateFontSize(label8);
		
		// Uses the legacy Component.renderer shortcut. Only the renderers are toggled later, so
		// the bar GameObjects stay active until startTheGameSound deactivates them.
		_powerBarRenderer  = _powerBar.renderer;
		_powerSlideRenderer = _powerSlide.renderer;
		
		// While the pref is 0, these buttons are passive and PauseMMButton_Click and
		// PauseRetryButton_Click return early. PauseShopButton_Click sets the pref to 1, and the
		// buttons become active on the next scene start.
		if(PlayerPrefs.GetInt("PauseShopButton")==0)
		{
			PauseMMButton.passive = true;
			PauseRetryButton.passive = true;
			PauseMMButton1.passive = true;
			PauseRetryButton1.passive = true;
		}else
		{
			PauseMMButton.passive = false;
			PauseRetryButton.passive = false;
			PauseMMButton1.passive = false;
			PauseRetryButton1.passive = false;
		}
		
	}
	
	/// <summary>
	/// Never finishes: it toggles the button between scale 1.0 and 0.8 every two seconds.
	/// WaitForSeconds runs on scaled time, so the pulse stops while timeScale is 0.
	/// </summary>
	IEnumerator PulseButtonScale(iGUIButton button)
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
			button.setScale(1.0f);
			yield return new WaitForSeconds(2);
			button.setScale(0.8f);
		}
    }
	
	
	public static iGUICode_scene getInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// Delegates to the ThrowCounter found in Start.
	/// </summary>
	public void showStartLabel()
	{
		startAnimLabelScript.PlayAnimation();
	}
	
	/// <summary>
	/// Every tutorial opener follows the same pattern: stop time, load the localized text, resize
	/// its font, set globalPause, then enable MainWindow, the shared tutorial parent and the
	/// specific container. TetorialCloseButton_Click undoes all of this.
	/// </summary>
	public void showTetorialStartContainer()
	{
		print("start container to show");
		Time.timeScale = 0;
		TetorialTextBlockStart.label.text = LocalizationManager.Instance.GetTextByTag("bracesTutorText");
		
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockStart);
		GameServer._instance.globalPause = true;
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialStartContainer.enabled 		= true;
	}
	
	/// <summary>
	/// Same pattern as the start tutorial, plus an analytics event.
	/// </summary>
	public void showTetorialMeteorContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockMeteor.label.text = LocalizationManager.Instance.GetTextByTag("cometTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockMeteor);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for comet");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialMeteorContainer.enabled 		= true;
	}
	
	/// <summary>
	/// Each call also adds 2 to BonusStormBlastCount, so a stored 0 becomes 2. JetPackButton_Click
	/// checks that count before charging coins, and Update shows it in label8.
	/// </summary>
	public void showTetorialJetPackContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockJetPack.label.text = LocalizationManager.Instance.GetTextByTag("jetTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockJetPack);
		GameServer._instance.globalPause = true;
		print("Enable main menu container");
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for jetPack");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialJetPackContainer.enabled 		= true;
		
		int stormBlastCount = PlayerPrefs.GetInt("BonusStormBlastCount");
		PlayerPrefs.SetInt("BonusStormBlastCount", stormBlastCount + 2);
	}
	
	/// <summary>
	/// Same tutorial pattern, for the thunder text.
	/// </summary>
	public void showTetorialStormContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockStorm.label.text = LocalizationManager.Instance.GetTextByTag("thunderTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockStorm);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for thunder");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialStormContainer.enabled 		= true;
	}
	
	/// <summary>
	/// Same tutorial pattern, for the bomb text.
	/// </summary>
	public void showTetorialBomberContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockBomber.label.text = LocalizationManager.Instance.GetTextByTag("bombTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockBomber);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for bomb");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialBomberContainer.enabled 		= true;
	}
	
	/// <summary>
	/// Same tutorial pattern, for the lamp text.
	/// </summary>
	public void showTetorialLanternContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockLantern.label.text = LocalizationManager.Instance.GetTextByTag("lampTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockLantern);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for lamp");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialLanternContainer.enabled 	= true;
	}
	
	/// <summary>
	/// Same tutorial pattern, for the cop text.
	/// </summary>
	public void showTetorialSamuraiContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockSamurai.label.text = LocalizationManager.Instance.GetTextByTag("copTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockSamurai);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for cop");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialSamuraiContainer.enabled 	= true;
	}
	
	/// <summary>
	/// Same tutorial pattern, for the fat text.
	/// </summary>
	public void showTetorialFatContainer()
	{
		Time.timeScale = 0;
		TetorialTextBlockFat.label.text = LocalizationManager.Instance.GetTextByTag("fatTutorText");
		FontsManager.Instance.CalculateFontSize(TetorialTextBlockFat);
		GameServer._instance.globalPause = true;
		//Flurry analytics
		FlurryAndroid.logEvent("Show tutorial screen for fat");
		
		MainWindow.enabled 					= true;
		TetorialContainers.enabled 			= true;
		TetorialFatContainer.enabled 		= true;
	}

    /// <summary>
    /// Closes all eight tutorial containers whichever one is open. Unlike the pause and help
    /// screens, it resumes at 1.5 speed and clears globalPause at once. A frist_resurrection of 0
    /// becomes 1, which makes ShowView offer only the free revive button.
    /// </summary>
    public void TetorialCloseButton_Click(iGUIButton caller)
    {
		print("TetorialCloseButton_Click-----------------------------------");
        MainWindow.enabled                  = false;
        TetorialContainers.enabled          = false;
		TetorialStartContainer.enabled 		= false;
		TetorialMeteorContainer.enabled 		= false;
		TetorialStormContainer.enabled 		= false;
		TetorialJetPackContainer.enabled 		= false;
		TetorialBomberContainer.enabled 		= false;
		TetorialLanternContainer.enabled 		= false;
		TetorialSamuraiContainer.enabled 	= false;
		TetorialFatContainer.enabled 	= false;
		_ninja.showtetorial = false;
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause 	= false;
		if(PlayerPrefs.GetInt("frist_resurrection") == 0)
		{
			PlayerPrefs.SetInt("frist_resurrection", 1);
			print("TetorialCloseButton_Click-----------------------------------2");
		}
		
    }
	
	private bool isFristGame()
	{
		// True only when galrafen_frist is stored as exactly 1.
		return PlayerPrefs.GetInt("galrafen_frist") == 1;
	}
	
	/// <summary>
	/// Slides the master tips image 1.3 position units per real second. In FixedUpdate,
	/// Time.deltaTime is the fixed step, and the step runs timeScale times as often, so dividing by
	/// timeScale cancels that out: at timeScale 1.5 and a 0.02 step, each call moves about 0.0173
	/// and 75 calls happen per real second. With ShowMaster set, the image moves left until x is
	/// 1.0 or less; otherwise, once the ninja is falling, it moves right and hides after passing
	/// 1.99.
	/// </summary>
	void FixedUpdate () {
        
		if(TipsMasterImage.enabled)
		{
			power_con.enabled = true;
			if(GameServer._instance.ShowMaster)
			{
				_masterVector.x = TipsMasterImage.positionAndSize.x;
				if(_masterVector.x > 1.0f)
				{
					_masterVector.x = TipsMasterImage.positionAndSize.x - 1.3f * (Time.deltaTime / Time.timeScale);
					_masterVector.y = TipsMasterImage.positionAndSize.y;
					TipsMasterImage.setPosition(_masterVector);
				}
			}else
			{
				if(_ninja._initialAnimState == InitialCharacterAnimationStates.FallingDown)
				{
					_masterVector.x = TipsMasterImage.positionAndSize.x;
					if(_masterVector.x > 1.99f)
					{
						TipsMasterImage.enabled = false;
					}else
					{
						_masterVector.x = TipsMasterImage.positionAndSize.x + 1.3f * (Time.deltaTime / Time.timeScale);
						_masterVector.y = TipsMasterImage.positionAndSize.y;
						TipsMasterImage.setPosition(_masterVector);
					}
					
				}
			}
			
		}else
		{
			power_con.enabled = false;
		}
    }
	//other labels
	public void setTipsImage(int tipIndex)
	{
		// Each call advances the shared counter and assigns the tip texture at counts 20, 40 and
		// 60, or at 20 and 40 for index 3. The counter wraps to 0 after 61, or after 41 for index
		// 3. Switching index mid-cycle continues from the current count. Any index outside 1 to 4
		// leaves both the counter and the image untouched.
		switch(tipIndex)
		{
			case 1:
				tipsFrameCount ++;
				if(tipsFrameCount == 20 || tipsFrameCount == 40 || tipsFrameCount == 60)
				{
					TipsImage.image = GUITextureManager.Instance.TipsHoldTexture;
				}
				if(tipsFrameCount > 61)
				{
					tipsFrameCount = 0;
				}
				break;
			case 2:
				tipsFrameCount ++;
				if(tipsFrameCount == 20 || tipsFrameCount == 40 || tipsFrameCount == 60)
				{
					TipsImage.image = GUITextureManager.Instance.TipsSlideTexture;
				}
				if(tipsFrameCount > 61)
				{
					tipsFrameCount = 0;
				}
				break;
			case 3:
				tipsFrameCount ++;
				if(tipsFrameCount == 20 || tipsFrameCount ==40)
				{
					TipsImage.image = GUITextureManager.Instance.TipsTap1Texture;
				}
				if(tipsFrameCount > 41)
				{
					tipsFrameCount = 0;
				}
				break;
			case 4:
				tipsFrameCount ++;
				if(tipsFrameCount == 20 || tipsFrameCount == 40 || tipsFrameCount == 60)
				{
					TipsImage.image = GUITextureManager.Instance.TipsTap2Texture;
				}
				if(tipsFrameCount > 61)
				{
					tipsFrameCount = 0;
				}
				break;
		}
	}
	
	/// <summary>
	/// The post waits 5 seconds of real time, as the share buttons sit on screens that stop the
	/// game's time; DoAuth is cleared first, so PostMessageFacebook posts at once.
	/// </summary>
	public IEnumerator DoAuthFacebook(string message) {
		DoAuth = true;
		float start = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + 5) yield return null;
		DoAuth = false;
		this.StartCoroutine( PostMessageFacebook(message));
	}
	
	/// <summary>
	/// Polls every 0.1 s of scaled time until DoAuth clears. If it is already false, the post is
	/// sent at once. The frame's deltaTime is appended to the text, and while timeScale is 0 (as on
	/// the game-end screen) that adds "0".
	/// </summary>
	public IEnumerator PostMessageFacebook(string message)
	{
		while(DoAuth) {
			yield return new WaitForSeconds(0.1f);
		}
        Facebook.instance.postMessage(message + Time.deltaTime, completionHandler);
		
	}
	
	/// <summary>
	/// Opens the login dialog and polls every 0.1 s until logged in, then posts. The waits use
	/// scaled time, so polling only advances while timeScale is above zero.
	/// </summary>
	public IEnumerator PostMessageTwitter(string message)
	{
		TwitterAndroid.showLoginDialog();
        bool isLoggedIn = false;
        while( !isLoggedIn )
        {
            isLoggedIn = TwitterAndroid.isLoggedIn();
			yield return new WaitForSeconds(0.1f);
        }
        TwitterAndroid.postUpdate( message );
	}
	
	/// <summary>
	/// Does not change timeScale or globalPause. The round and label1_1 values are copied from the
	/// score label, the total comes from the score pref, and label1_2 copies label6. After a game
	/// with galrafen_frist set to 1, the hero is reset to Ninja and the skin reloaded.
	/// </summary>
	public void showGameOverScreen()
	{
		GameOverShopLabel.label.text 					= LocalizationManager.Instance.GetTextByTag("shopButton");
		GameOverMainMenuLabel.label.text 				= LocalizationManager.Instance.GetTextByTag("mainMenuButton_1");
		GameOverRetryLabel.label.text 					= LocalizationManager.Instance.GetTextByTag("retryButton");
		GameOverTotalLabel.label.text 					= LocalizationManager.Instance.GetTextByTag("totalLabel");
		GameOverRoundLabel.label.text 					= LocalizationManager.Instance.GetTextByTag("roundLabel");
		
		MainWindow.enabled 								= true;
		GameOverContainer.enabled 						= true;
		if(PlayerPrefs.GetInt("galrafen_model") == 2)
		{
			GameOverContainer2.enabled = false;
			GameOverContainer3.enabled = true;
		}else
		{
			GameOverContainer2.enabled = true;
			GameOverContainer3.enabled = false;
		}
		GamePlayContainer.enabled 						= false;
		GameOverRoundCountLabel.label.text 				= RiceIndicatorLabel.label.text;
		GameOverTotalCountLabel.label.text 				= string.Empty+PlayerPrefs.GetInt("score");
		label1_1.label.text 							= RiceIndicatorLabel.label.text;
		label1_2.label.text 							= label6.label.text;
		if(isFristGame())
		{
			print("----------------------------------");
			PlayerPrefs.SetString("hero","Ninja");
			PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
		}
		print("-----------------------return");
	}
	
	/// <summary>
	/// The container opens only if updateAchivements placed at least one texture. Otherwise the
	/// call has no visible effect.
	/// </summary>
	public void showAchivementsScreen()
	{
		if(updateAchivements())
		{
			AchivementsContainer.enabled 	= true;
		}
	}

	/// <summary>
	/// Clearing the slots matters: updateAchivements fills Achivement1 only when it is null, so
	/// stale images would shift the next results into slot 2.
	/// </summary>
	public void AchivementsCloseButton_Click(iGUIButton caller)
	{
		Achivement1.image 	= null;
		Achivement2.image 	= null;
		Achivement3.image 	= null;
		Achivement4.image 	= null;
		Achivement5.image 	= null;
		AchivementsContainer.enabled 	= false;
	}
	
	/// <summary>
	/// Stops time but leaves globalPause as it is. Each label's font is resized right after its
	/// localized text is set. Times are shown through FormatSeconds. GameEndContainer1 is shown
	/// when the isTwo pref is nonzero, and GameEndContainer2 otherwise.
	/// </summary>
	public void showGameEndScreen()
	{
		Time.timeScale = 0;
		GameEndShopLabel.label.text					= LocalizationManager.Instance.GetTextByTag("shopButton");
		FontsManager.Instance.CalculateFontSize(GameEndShopLabel);
		GameEndMainMenuLabel.label.text 			= LocalizationManager.Instance.GetTextByTag("mainMenuButton_1");
		FontsManager.Instance.CalculateFontSize(GameEndMainMenuLabel);
		GameEndRetryLabel.label.text 				= LocalizationManager.Instance.GetTextByTag("resetProgress");
		FontsManager.Instance.CalculateFontSize(GameEndRetryLabel);
		GameEndBestThrowsLabel.label.text 			= LocalizationManager.Instance.GetTextByTag("bestThrows");
		FontsManager.Instance.CalculateFontSize(GameEndBestThrowsLabel);
		GameEndBestTimeLabel.label.text 			= LocalizationManager.Instance.GetTextByTag("yourBestLabel");
		FontsManager.Instance.CalculateFontSize(GameEndBestTimeLabel);
		GameEndRunTimeLabel.label.text 				= LocalizationManager.Instance.GetTextByTag("itTookLabel");
		FontsManager.Instance.CalculateFontSize(GameEndRunTimeLabel);
		GameEndShareLabel.label.text 				= LocalizationManager.Instance.GetTextByTag("postToLabel");
		FontsManager.Instance.CalculateFontSize(GameEndShareLabel);
		GameEndTotalThrowsLabel.label.text 			= LocalizationManager.Instance.GetTextByTag("gameThrows");
		FontsManager.Instance.CalculateFontSize(GameEndTotalThrowsLabel);
		GameEndYouDidItLabel.label.text 			= LocalizationManager.Instance.GetTextByTag("youMadeLabel");
		FontsManager.Instance.CalculateFontSize(GameEndYouDidItLabel);

		GameEndBestThrowsCountLabel.label.text 		= string.Empty + StatisticManager.Instance.IdealStartsCount;
		FontsManager.Instance.CalculateFontSize(GameEndBestThrowsCountLabel);
		GameEndBestTimeCountLabel.label.text 		= FormatSeconds(StatisticManager.Instance.BestTime);
		FontsManager.Instance.CalculateFontSize(GameEndBestTimeCountLabel);
		GameEndRunTimeCountLabel.label.text 		= FormatSeconds(_ninja.roundTime);
		FontsManager.Instance.CalculateFontSize(GameEndRunTimeCountLabel);
		GameEndTotalThrowsCountLabel.label.text 	= string.Empty+StatisticManager.Instance.StartsUseCount;
		FontsManager.Instance.CalculateFontSize(GameEndTotalThrowsCountLabel);
		
		MainWindow.enabled 							= true;
		GameEndContainer.enabled 					= true;

		GameEndCount++;
		if(PlayerPrefs.GetInt("isTwo") != 0) {
			GameEndContainer1.enabled = true;
		} else {
			GameEndContainer2.enabled = true;	
		}
		GamePlayContainer.enabled 					= false;
	}
	
	/// <summary>
	/// Time.timeScale is global and survives the level load, so it is restored to 1.5 before story
	/// mode is reloaded. This variant also sets isOpenDY and the main-menu background index to 1.
	/// </summary>
	public void GameEndRetryButton1_Click(iGUIButton caller)
    {
		print("GameEndResetButton_Click");
		isOpenDY = true;
		iGUICode_MainMenuScene.backgound = 1;
		Time.timeScale = 1.5f;
		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY,true);
		LevelManager.Instance.StartLevel();
    }
	
	/// <summary>
	/// Same reload as GameEndRetryButton1_Click, but with isOpenDY false and the background left
	/// unchanged.
	/// </summary>
	public void GameEndRetryButton_Click(iGUIButton caller)
    {
		print("GameEndResetButton_Click");
		isOpenDY = false;
		Time.timeScale = 1.5f;
		LevelManager.Instance.LoadLevel(Main.Game.GameMode.STORY,true);
		LevelManager.Instance.StartLevel();
    }

	/// <summary>
	/// Works in whole hundredths and truncates rather than rounds. For 125.678 s: t100 = 12567,
	/// minutes = 209 / 100 = 2, seconds = 125 % 60 = 5, hundredths = 67, giving "02:05.67". Minutes
	/// can exceed two digits, because "00" only sets a minimum width.
	/// </summary>
	string FormatSeconds (float elapsed)
    {
         int t100 = (int)(elapsed * 100f);
         int minutes = (t100/60)/100;
         int seconds = (t100/100)%60;
         int hundreths = t100%100;

         return System.String.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, hundreths) ;
    } 

	/// <summary>
	/// Only writes log lines, and prints the same text whichever mode is stored.
	/// </summary>
	public void GameOverFBButton_Click(iGUIButton caller)
	{
		print("GameOverFBButton_Click");
		
		if(PlayerPrefs.GetInt("galrafen_model") == 0)
		{
			print("StatisticManager.s_jo.Call(ShareContent");
		}else
		{
			print("StatisticManager.s_jo.Call(ShareContent");
		}
	}
	
	/// <summary>
	/// Only logs. The other Twitter buttons below do the same.
	/// </summary>
	public void GameOverTWButton_Click(iGUIButton caller)
	{
		print("GameOverTWButton_Click");
		
	}
	
	/// <summary>
	/// Posts the localized scores text after the five-second real-time wait in DoAuthFacebook.
	/// </summary>
	public void GameEndFBButton_Click(iGUIButton caller)
	{
		print("GameOverFBButton_Click");
		
		StartCoroutine( DoAuthFacebook(LocalizationManager.Instance.GetTextByTag("scoresPost")));
	}
	
	public void GameEndTWButton_Click(iGUIButton caller)
	{
		print("GameOverTWButton_Click");
	}
	
	/// <summary>
	/// Same flow as the game-end Facebook button, with the achievement text.
	/// </summary>
	public void AchivementFBButton_Click(iGUIButton caller)
	{
		print("GameOverFBButton_Click");
		StartCoroutine( DoAuthFacebook(LocalizationManager.Instance.GetTextByTag("achievementPost")));
	}
	
	public void AchivementTWButton_Click(iGUIButton caller)
	{
		print("GameOverTWButton_Click");
	}
	
	public void showStoryImage(int storyIndex)
	{
		int count = PlayerPrefs.GetInt("storyCount");
		count = 3;
		// count is 3 here whatever the pref held, so indices 0 to 2 pass their unlock test and
		// load the _unlocked art, while 3 and 4 load the _locked art. Any other index leaves the
		// image as it was.
		switch(storyIndex)
		{
			case 0:
			if(count < 1)
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_01_locked") as Texture;
			}else
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_01_unlocked") as Texture;
			}
			break;
			case 1:
			if(count < 2)
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_02_locked") as Texture;
			}else
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_02_unlocked") as Texture;
			}
			break;
			case 2:
			if(count < 3)
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_03_locked") as Texture;
			}else
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_03_unlocked") as Texture;
			}
			break;
			case 3:
			if(count < 4)
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_04_locked") as Texture;
			}else
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_04_unlocked") as Texture;
			}
			break;
			case 4:
			if(count < 5)
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_05_locked") as Texture;
			}else
			{
				StoryHistoryImage.image 	= Resources.Load("MainMenu/story/story_05_unlocked") as Texture;
			}
			break;
		}
	}
	/// <summary>
	/// Stops at index 4 and does not reload the image at the edge.
	/// </summary>
	public void StoryRightButton_Click(iGUIButton caller)
	{
		if(storyLineImageIndex < 4)
		{
			storyLineImageIndex ++;
			showStoryImage(storyLineImageIndex);
		}
	}
	
	/// <summary>
	/// Stops at index 0 and does not reload the image at the edge.
	/// </summary>
	public void StoryLeftButton_Click(iGUIButton caller)
	{
		if(storyLineImageIndex > 0)
		{
			storyLineImageIndex --;
			showStoryImage(storyLineImageIndex);
		}
	}
	
    public void StoryCloseButton_Click(iGUIButton caller)
    {
        StoryContainer.enabled              = false;
    }
	
	/// <summary>
	/// Opens the pause menu only while the gameplay HUD is showing, passing a null caller.
	/// GamePlayPauseButton_Click may still refuse in mode 2 or during an ability.
	/// </summary>
	public void OnApplicationPause()
    {
        if(GamePlayContainer.enabled)
        {
            GamePlayPauseButton_Click(null);
        }
    }
	/// <summary>
	/// Only renderer visibility changes. Once startTheGameSound deactivates the bar objects, these
	/// toggles have no visible effect.
	/// </summary>
	public void showPowerBar()
	{
		_powerBarRenderer.enabled = true;
		_powerSlideRenderer.enabled = true;
	}
	
	public void hidePowerBar()
	{
		_powerBarRenderer.enabled = false;
		_powerSlideRenderer.enabled = false;
	}

	#region Game Play controls
	/// <summary>
	/// Same pause pattern as the pause menu, with the help texts. HelpCloseButton_Click reverses
	/// it.
	/// </summary>
	public void GamePlayHelpButton_Click(iGUIButton caller)
	{
		print("GamePlayPauseButton_Click");
		
		hidePowerBar();
		
		HelpTextBlock1.label.text				= LocalizationManager.Instance.GetTextByTag("helpText1");
        HelpTextBlock2.label.text				= LocalizationManager.Instance.GetTextByTag("helpText2");
		HelpTextBlock3.label.text				= LocalizationManager.Instance.GetTextByTag("helpText3");
		
		MainWindow.enabled                      = true;
        HelpMenuContainer.enabled               = true;
        GamePlayContainer.enabled 				= false;
		Time.timeScale = 0;
		GameServer._instance.globalPause        = true;

		EffectsManager.Instance.Mute(true);
	}
	
	public void GamePlayPauseButton_Click(iGUIButton caller)
	{
		
		// The pause menu cannot open in mode 2 or while any ability is active.
		if(PlayerPrefs.GetInt("galrafen_model") == 2 || _ninja._activeAbility != AbilityType.None)
		return;
		
		hidePowerBar();
		
		EffectsManager.Instance.Mute(true);
		
		PausePauseLabel.label.text				= LocalizationManager.Instance.GetTextByTag("pauseName");
		
		PauseShopLabel.label.text				= LocalizationManager.Instance.GetTextByTag("shopButton");
		
		PauseRetryLabel.label.text				= LocalizationManager.Instance.GetTextByTag("retryButton");
		
		PauseMainMenuLabel.label.text			= LocalizationManager.Instance.GetTextByTag("mainMenuButton_1");
		
		PauseBackLabel.label.text				= LocalizationManager.Instance.GetTextByTag("backButton");

		MainWindow.enabled                      = true;
		PauseMenuContainer.enabled              = true;
        GamePlayContainer.enabled               = false;
		Time.timeScale = 0;
		GameServer._instance.globalPause        = true;
	}
	
	// Pause screen
	public void PauseBackButton_Click(iGUIButton caller)
    {
		// Time resumes at once, but globalPause is cleared by dissableGlobalPause 1.5 s later.
		// Invoke counts scaled time, so at timeScale 1.5 that is one real second. OnOrderFailed,
		// button10_8_Click and the item-2 success path also call this.
		print("PauseBackButton_Click");
		showPowerBar();
		EffectsManager.Instance.Mute(false);
		Time.timeScale = 1.5f;
        MainWindow.enabled                      = false;
        PauseMenuContainer.enabled              = false;
		GamePlayContainer.enabled 				= true;
		Invoke("dissableGlobalPause", 1.5f);
    }
	
	/// <summary>
	/// Target of the string-based Invoke calls in this class, so renaming it breaks them without a
	/// compile error.
	/// </summary>
	void dissableGlobalPause()
	{
		print("dissable global pause");
		GameServer._instance.globalPause        = false;
	}
	/// <summary>
	/// isChange is set even when PauseRetryButton_Click returns early.
	/// </summary>
	public void PauseRetryButton1_Click(iGUIButton caller)
    {
        PauseRetryButton_Click(null);
		isChange = true;
    }
	public void PauseRetryButton_Click(iGUIButton caller)
    {
		// The main-menu scene's PhysicalReduce acts as a gate: when it returns false, nothing else
		// happens.
		if(!iGUICode_MainMenuScene.getInstance().PhysicalReduce())
		{
			return;
		}
		// These AnimationComponent flags are reset before the PauseShopButton check, so they
		// change even when the retry stops there.
		AnimationComponent.IsShow_1 = false;
		AnimationComponent.IsShow_2 = false;
		AnimationComponent.IsShow_3 = false;
		AnimationComponent.IsShow_4 = false;
		AnimationComponent.IsShow_5 = false;
		AnimationComponent.isOpen = true;
        if(PlayerPrefs.GetInt("PauseShopButton") == 0)
        {
            return;
        }
        Time.timeScale = 1.5f;
        EffectsManager.Instance.Mute(false);
        PauseMenuContainer.enabled              = false;
        GameOverContainer.enabled               = false;
        // Statistics are saved and the level index is stored in GameMod before the current level
        // is reloaded behind the loading container.
        StatisticManager.Instance.saveStatistic();
		MainWindow.enabled                      = false;
        LoadingContainer.enabled                = true;
		PlayerPrefs.SetInt("GameMod", Application.loadedLevel);
        LevelManager.Instance.LoadLevel(Application.loadedLevel, true);
        LevelManager.Instance.StartLevel();
    }
	public void PauseMMButton1_Click(iGUIButton caller)
    {
		PauseMMButton_Click(null);
    }
    /// <summary>
    /// Returns early while the PauseShopButton pref is 0. Otherwise it stores MainMenuLoad and
    /// GameMod, stops sound source 1 and music source 0, and loads level 1.
    /// </summary>
    public void PauseMMButton_Click(iGUIButton caller)
    {

        print("PauseMMButton_Click");
        if (PlayerPrefs.GetInt("PauseShopButton") == 0)
        {
            return;
        }
        PlayerPrefs.SetString("MainMenuLoad", "MainMenu");
        PlayerPrefs.SetInt("GameMod", Application.loadedLevel);
        print(" app in main menu " + Application.loadedLevel);
        MainWindow.enabled = false;
        PauseMenuContainer.enabled = false;
        EffectsManager.Instance.SoundsSource[1].Stop();
        EffectsManager.Instance.MusicSource[0].Stop();
        LevelManager.Instance.LoadLevel(1, true);
        LevelManager.Instance.StartLevel();
    }
	
	/// <summary>
	/// Sets the PauseShopButton pref to 1, which lifts the early returns in the retry and main-menu
	/// handlers. Then it loads level 1 with MainMenuLoad set to Shop.
	/// </summary>
	public void PauseShopButton_Click(iGUIButton caller)
    {
		print("PauseShopButton_Click");
        if(PlayerPrefs.GetInt("PauseShopButton") == 0)
        {
            PlayerPrefs.SetInt("PauseShopButton",1);
        }
		
		PlayerPrefs.SetString("MainMenuLoad", "Shop");
		EffectsManager.Instance.SoundsSource[1].Stop();
		EffectsManager.Instance.MusicSource[0].Stop();
		PlayerPrefs.SetInt("GameMod", Application.loadedLevel);
		print("set level " + Application.loadedLevel);
		MainWindow.enabled = false;
		PauseMenuContainer.enabled = false;
		LevelManager.Instance.LoadLevel(1,true);
		LevelManager.Instance.StartLevel();
    }
	
	/// <summary>
	/// Checked in order: an active ability does nothing; a BonusStormBlastCount of at least 1
	/// starts the jet pack without changing that count here; otherwise 5 coins buy it (7 coins
	/// leave 2); with fewer coins the game stops and window7 opens.
	/// </summary>
	public void JetPackButton_Click(iGUIButton caller)
	{
		
		print("JetPackButton_Click");
		
		if(_ninja._activeAbility != AbilityType.None)
		{
			return;
		}
		int result = PlayerPrefs.GetInt("coins");
		if(PlayerPrefs.GetInt("BonusStormBlastCount") >=1)
		{	
			print("----------setAbilityTypeJetPack count>1");
			_ninja.setAbilityTypeJetPack();
		}else if(result >= 5)
		{
			print("----------setAbilityTypeJetPack   coins>3" + result);
			PlayerPrefs.SetInt("coins", result-5);
			_ninja.setAbilityTypeJetPack2();
			print("StatisticManager.s_jo.Call(UMGameAgentBuy, 1019)");
		}else
		{
			Time.timeScale = 0;
			GameServer._instance.globalPause        = true;
			label5.label.text = string.Empty;
			window7.enabled = true;
			
		}
	}
	
	public void StormStrikeButton_Click(iGUIButton caller)
	{
		_ninja.setAbilityTypeStorm();
	}

	
	/// <summary>
	/// Scratch copy of label5's text, read in Update.
	/// </summary>
	string content = string.Empty;
	 void Update () {
		
		
		// JetPackImage5 runs while the ninja's speed is under 15 and label6 reads anything but
		// "0m". Otherwise it is hidden.
		if(_ninja.CurrentSpeed < 15 && !label6.label.text.Equals("0m"))
        {
			StartCoroutine(PlayJetPackImage5());
		}else
		{
			JetPackImage5.enabled = false;
		}
		// JetPackImage6 runs while no storm strikes are left, except in mode 2.
		if (_ninja.StormStrikeCount == 0)
		{
			if(PlayerPrefs.GetInt("galrafen_model") != 2)
			{
				StartCoroutine(PlayJetPackImage6());
			}
		}else
		{
			JetPackImage6.enabled = false;
		}
		
		if(image5.enabled == true)
		{
			// Update's deltaTime is scaled, so at timeScale 1.5 the one-second limit passes in
			// about 0.67 real seconds.
			CD2 += Time.deltaTime;
			if(CD2 >= 1f)
			{
				image5.enabled = false;
				CD2 = 0;
			}
		}
		
		// label8 and JetPackButton4 are shown only while the bonus count is positive.
		if(PlayerPrefs.GetInt("BonusStormBlastCount") > 0)
		{
			label8.label.text = PlayerPrefs.GetInt("BonusStormBlastCount")+string.Empty;
			label8.enabled = true;
			JetPackButton4.enabled = true;
		}else
		{
			label8.enabled = false;
			JetPackButton4.enabled = false;
		}
		// The cooldown counts scaled time. After 3.4 s, label7 shows (int)(10 − 3.4) = 6. At 10 s
		// the button becomes active again and the label clears.
		if(GamePlayHelpButton1.passive == true)
		{
			helpCooldownTime += Time.deltaTime;
		 	label7.label.text = (int)(CD-helpCooldownTime)+string.Empty;
			if(helpCooldownTime >= CD)
			{
				GamePlayHelpButton1.passive = false;
				helpCooldownTime = 0;
				label7.label.text = string.Empty;
			}
		}
		content = label5.label.text;
		// messageTime is reset only when this block clears the text, so time carried over from an
		// earlier message can shorten the next one.
		if(content != null  && !string.Empty.Equals(content))
		{
			messageTime += Time.deltaTime;
			if(messageTime >= 2)
			{
				messageTime = 0;
				label5.label.text = string.Empty;
			}
		}
    }
	
	/// <summary>
	/// Shows the image and pulses it between scales 0.9 and 1.0 every 0.3 scaled seconds. The loop
	/// never exits on its own.
	/// </summary>
	IEnumerator PlayJetPackImage5()
	{
	    JetPackImage5.enabled = true;
	    while(true){
	        yield return new WaitForSeconds(0.3f);
			JetPackImage5.setScale(0.9f);
	        yield return new WaitForSeconds(0.3f);
			JetPackImage5.setScale(1.0f);
	    }
	}
	/// <summary>
	/// Same pulse as PlayJetPackImage5, for JetPackImage6.
	/// </summary>
	IEnumerator PlayJetPackImage6()
	{
	    JetPackImage6.enabled = true;
	    while(true){
	        yield return new WaitForSeconds(0.3f);
			JetPackImage6.setScale(0.9f);
	        yield return new WaitForSeconds(0.3f);
			JetPackImage6.setScale(1.0f);
	    }
	}
	
	/// <summary>
	/// Lights the first count storm charge slots, out of 7. Values of 0 or less clear them all, and
	/// values over 7 light all 7.
	/// </summary>
	public void updateStormView(int  count)
	{
		if(count > 0)
		{
			Storm1ActiveImage.enabled = true;
		}else
		{
			Storm1ActiveImage.enabled = false;	
		}
		if(count > 1)
		{
			Storm2ActiveImage.enabled = true;
		}else
		{
			Storm2ActiveImage.enabled = false;	
		}
		if(count > 2)
		{
			Storm3ActiveImage.enabled = true;
		}else
		{
			Storm3ActiveImage.enabled = false;	
		}
		if(count > 3)
		{
			Storm4ActiveImage.enabled = true;
		}else
		{
			Storm4ActiveImage.enabled = false;	
		}
		if(count > 4)
		{
			Storm5ActiveImage.enabled = true;
		}else
		{
			Storm5ActiveImage.enabled = false;	
		}
		if(count > 5)
		{
			Storm6ActiveImage.enabled = true;
		}else
		{
			Storm6ActiveImage.enabled = false;	
		}
		if(count > 6)
		{
			Storm7ActiveImage.enabled = true;
		}else
		{
			Storm7ActiveImage.enabled = false;	
		}
	}
	/// <summary>
	/// Shows the first count storm slot frames, using the same 0..7 rule as updateStormView.
	/// </summary>
	public void setStormView(int  count)
	{
		if(count > 0)
		{
			Storm1Image.enabled = true;
		}else
		{
			Storm1Image.enabled = false;	
		}
		if(count > 1)
		{
			Storm2Image.enabled = true;
		}else
		{
			Storm2Image.enabled = false;	
		}
		if(count > 2)
		{
			Storm3Image.enabled = true;
		}else
		{
			Storm3Image.enabled = false;	
		}
		if(count > 3)
		{
			Storm4Image.enabled = true;
		}else
		{
			Storm4Image.enabled = false;	
		}
		if(count > 4)
		{
			Storm5Image.enabled = true;
		}else
		{
			Storm5Image.enabled = false;	
		}
		if(count > 5)
		{
			Storm6Image.enabled = true;
		}else
		{
			Storm6Image.enabled = false;	
		}
		if(count > 6)
		{
			Storm7Image.enabled = true;
		}else
		{
			Storm7Image.enabled = false;	
		}
	}
	
	public void setStormBackImage(int progress)
	{
		// Integer division groups progress into bands of 15: 0 to 14 gives index 1, 15 to 29 gives
		// 2, and 44 gives 3. There is no clamp here.
		StormBackgroundFillImage.image = GUITextureManager.Instance.GetStormStrikeIndicatorTextureAtIndex(progress/15 + 1);
	}
	
	public void setFanWhiteImage(float speed)
	{
		// The cast applies before the division: a speed of 10.9 truncates to 10, and 10 / 3 gives
		// index 3.
		FanWhiteBackImage.image = GUITextureManager.Instance.GetFanWhiteTextureAtIndex((int)speed/3);
	}
	
	public void setFanRedImage(float speedShare)
	{
	    // speedShare is clamped to 1 to 99, so the texture index is 0 to 33. For 50.7, (int)50.7 /
	    // 3 = 16. Values under 3 give index 0, which clears the image. The float comparison means
	    // 50.2 after 50.7 still reassigns the same index.
	    if(speedShare > 99)
		{
			speedShare = 99;
		}
	 	if(speedShare < 1)
		{
			speedShare = 1;
		}
		
		if(RedFanWorkIndex != speedShare)
		{
			RedFanWorkIndex = speedShare;
			int textureIndex = (int)speedShare/3;
			if(textureIndex!=0)
			{
				FanRedBackImage.image = GUITextureManager.Instance.GetFanRedTextureAtIndex(textureIndex);
			}else
			{
				FanRedBackImage.image = null;
			}
		}
	}
	
	public void setScoreLabel(int score)
	{
		// Text that showGameOverScreen later copies into the round count.
		RiceIndicatorLabel.label.text = string.Empty+score;
		
	}
	
	public void setJeckPackView(int count)
	{
		// Only ever enables the image: a count of 0 or less leaves it as it is.
		if(count > 0)
		{
			JetPackImage.enabled = true;
		}else
		{	
		}
	}
	
	public void setJeckPackAbility(int count)
	{
		// Like setJeckPackView, it only enables the button and image.
		if(count > 0)
		{
			JetPackButton.enabled = true;
			JetPackImage.enabled = true;
		}else
		{
		}
	}
	
	public void dissableJeckPackView( )
	{
		if(PlayerPrefs.GetInt("BonusStormBlastCount") == 0)
		{
		}
	}
	
	/// <summary>
	/// Mirrors PauseBackButton_Click: time resumes at once and globalPause clears 1.5 scaled
	/// seconds later.
	/// </summary>
	public void HelpCloseButton_Click(iGUIButton caller)
    {
		print("HelpCloseButton_Click");
        showPowerBar();
        MainWindow.enabled					 = false;
        HelpMenuContainer.enabled 			 = false;
        GamePlayContainer.enabled 			 = true;
		Time.timeScale = 1.5f;
		Invoke("dissableGlobalPause", 1.5f);
		EffectsManager.Instance.Mute(false);
	}
	
	#endregion
	
	#region Achivements
	public bool updateAchivements()
	{
		// Only exact milestone counts load a texture. With a bomber count of 25 the bomb25 art
		// fills slot 1, but 26 loads nothing and leaves slot 1 as it was.
		switch(StatisticManager.Instance.BomberDestroyCount)
		{
			case 10:
			Achivement1.image = Resources.Load("achievements/bomb10") as Texture;
			break;
			case 25:
			Achivement1.image = Resources.Load("achievements/bomb25") as Texture;
			break;
			case 50:
			Achivement1.image = Resources.Load("achievements/bomb50") as Texture;
			break;
			case 100:
			Achivement1.image = Resources.Load("achievements/bomb100") as Texture;
			break;
		}
		
		Texture cometTexture = null;
		
		switch(StatisticManager.Instance.MeteorUseCount)
		{
			case 1:
			cometTexture = Resources.Load("achievements/cometFall1") as Texture;
			break;
			case 5:
			cometTexture = Resources.Load("achievements/cometFall5") as Texture;
			break;
			case 10:
			cometTexture = Resources.Load("achievements/cometFall10") as Texture;
			break;
			case 20:
			cometTexture = Resources.Load("achievements/cometFall20") as Texture;
			break;
			case 30:
			cometTexture = Resources.Load("achievements/cometFall30") as Texture;
			break;
		}
		
		// The comet result goes to slot 1 if that slot is empty, otherwise to slot 2, even when it
		// is null.
		if(Achivement1.image == null)
		{
			Achivement1.image = cometTexture;
		}else
		{
			Achivement2.image = cometTexture;
		}
		
		Texture throwTexture = null;
		
		switch(StatisticManager.Instance.IdealStartsCount)
		{
			case 5:
			throwTexture = Resources.Load("achievements/idealThrow5x") as Texture;
			break;
			case 10:
			throwTexture = Resources.Load("achievements/idealThrow10") as Texture;
			break;
			case 20:
			throwTexture = Resources.Load("achievements/idealThrow20") as Texture;
			break;
			case 30:
			throwTexture = Resources.Load("achievements/idealThrow30") as Texture;
			break;
		}
		
		// The throw result fills an empty slot 1, or replaces slot 2 only when non-null. With
		// counts 12, 5 and 10, slot 1 gets cometFall5 and slot 2 gets idealThrow10. Slots 3 to 5
		// are never filled here.
		if(Achivement1.image == null)
		{
			Achivement1.image = throwTexture;
		}else if(throwTexture != null)
		{
			Achivement2.image = throwTexture;
		}
		if(Achivement1.image != null || Achivement2.image != null)
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	public void GameOverAchivements_Click(iGUIImage caller)
	{
	}
	#endregion

	
	#region CosPower

	/// <summary>
	/// Hides the power bar, mutes effects, opens the revive window through ShowView and stops play.
	/// </summary>
	public void OnApplicationPause2()
	{
		print("OnApplicationPause2------------------------------");
		hidePowerBar();
		EffectsManager.Instance.Mute(true);
		ShowView();
		Time.timeScale = 0;
		GameServer._instance.globalPause = true;
	}
	
	public void button1_Click(iGUIButton caller)
	{
		print("------------------------2");
		int coins = PlayerPrefs.GetInt("coins");
		print("cin---------------count = "+coins);
		// A revive costs 2 coins (5 become 3). With fewer coins, window7 opens and the method
		// returns with the revive window still up.
		if(coins >= 2)
		{
			PlayerPrefs.SetInt("coins", coins-2);
		}else
		{
			window7.enabled = true;
			GameServer._instance.globalPause = true;
			print("------------------------2Cin  not");
			return;
		}
		CloseView();
		
		showPowerBar();
		EffectsManager.Instance.Mute(false);
		Time.timeScale = 1.5f;
		Invoke("dissableGlobalPause", 1.5f);
		_ninja.isOnAbility = false;
		_ninja.levelFinished = false;
		_ninja.setAbilityTypeStorm2();
		print("StatisticManager.s_jo.Call(UMGameAgentBuy, 1016)");
	}
	
	/// <summary>
	/// Orders item 15. OnOrderSuccess recognizes it by the app id followed by "15".
	/// </summary>
	public void button9_Click(iGUIButton caller)
	{
		print("YES");
		payItem(StatisticManager.ItemId.item15);
	}
	
	/// <summary>
	/// Closes window7 and resumes immediately, with no delayed unpause.
	/// </summary>
	public void button10_Click(iGUIButton caller)
	{
		print("NO");
		window7.enabled = false;
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
	}
	
	
	public void button10_8_Click(iGUIButton caller)
	{
		print("购买成功确认");
		window8.enabled = false;
		// PauseBackButton_Click schedules a delayed unpause, but globalPause is cleared two lines
		// later anyway.
		PauseBackButton_Click(null);
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
	}
	/// <summary>
	/// Orders item 2. OnOrderSuccess recognizes it by the app id followed by "02".
	/// </summary>
	public void button2_Click(iGUIButton caller)
	{
		print("------------------------1");
		payItem(StatisticManager.ItemId.item2);
	}
	
	/// <summary>
	/// Waits for the end of the frame, then resumes like the paid revive and also re-enables
	/// enemies and sets isOver.
	/// </summary>
	IEnumerator ResumeWithStorm()
	{
		yield return new WaitForEndOfFrame();
		showPowerBar();
		EffectsManager.Instance.Mute(false);
		Time.timeScale = 1.5f;
		Invoke("dissableGlobalPause", 1.5f);
		_ninja.isOnAbility = false;
		_ninja.levelFinished = false;
		_ninja.disableEnemies = false;
		_ninja.setAbilityTypeStorm2();
		isOver = true;
	}
	
	/// <summary>
	/// Restarts animation 0, suspends gravity on the body and pushes it up by 10 while keeping its
	/// horizontal velocity. It saves the world gravity, marks the rocket ability active and
	/// schedules DeactivateAbilityAndLoadAnimations by name 4 scaled seconds later.
	/// </summary>
	void ReStartGameAnim()
	{
		_ninja._playerAnimComp.Play(0);
		_ninja._playerPhysicsComp._body.IgnoreGravity = true;
		_ninja._playerPhysicsComp.ApplyForce(new Microsoft.Xna.Framework.Vector2(_ninja._playerPhysicsComp._body.LinearVelocity.X, 10));
		_ninja.originalGravity = FWorld._instance._world.Gravity;
		_ninja._activeAbility = AbilityType.Rocket;
		Invoke("DeactivateAbilityAndLoadAnimations", 4f);
	}
	/// <summary>
	/// Free revive: same resume steps as button1_Click but without coins. It sets
	/// frist_resurrection to 2, so ShowView offers the paid buttons next time.
	/// </summary>
	public void button3_Click(iGUIButton caller)
	{
		print("------------------------free");
		CloseView();
		
		showPowerBar();
		EffectsManager.Instance.Mute(false);
		Time.timeScale = 1.5f;
		Invoke("dissableGlobalPause", 1.5f);
		_ninja.isOnAbility = false;
		_ninja.levelFinished = false;
		_ninja.setAbilityTypeStorm2();
		PlayerPrefs.SetInt("frist_resurrection", 2);
	}
	
	public void button4_Click(iGUIButton caller)
	{
		print("------------------------Close");
		CloseView();
		_ninja.NinjaControllerShow();
	}
	
	/// <summary>
	/// Spends 500 score and starts the run 0.2 scaled seconds later. With less score, the game
	/// stops and window6 opens, and the net effect on globalPause is false because it is set and
	/// then cleared.
	/// </summary>
	public void button5_Click(iGUIButton caller)
	{
		print("------------------------power");
		int score = PlayerPrefs.GetInt("score");
		if(score >= 500)
		{
			print("------------------------power_Yes");
			PlayerPrefs.SetInt("score", score-500);
			Invoke("startTheGameSound", 0.2f);
			window4.enabled = false;
			return;
		}else
		{
			Time.timeScale = 0;
			GameServer._instance.globalPause        = true;
			print("------------------------power _NO");
			window6.enabled = true;
			GameServer._instance.globalPause = false;
		}
	}
	
	/// <summary>
	/// Resets the power slider to its original x and power to 1. It adds 100 plus 30 per
	/// moreRiceCount to the rice score (two give 160) and copies the total to the ninja. ShowMaster
	/// set here makes FixedUpdate slide the tips master image in.
	/// </summary>
	void startTheGameSound()
	{
		GameServer._instance.globalPause = false;
		
		#region 重新生成力量条
		GameServer._instance._PowerSlider.localPosition = new Vector3 (GameServer._instance.originalSliderPos, GameServer._instance._PowerSlider.localPosition.y, GameServer._instance._PowerSlider.localPosition.z);
		
		GameServer._instance.power = 1.0f;
		#endregion
		GameServer._instance.riceScore 	+= 100 + GameServer._instance.moreRiceCount * 30;
		_ninja.gameScore 				= GameServer._instance.riceScore;
			GameServer._instance.ShowMaster = true;
			_powerBar.gameObject.SetActive(false);
			_powerSlide.gameObject.SetActive(false);
			
			StatisticManager.Instance.IdealStartsCount ++;
			power_con.enabled = false;
			GameServer._instance.startTheGame();
	}
	
	/// <summary>
	/// Only logs.
	/// </summary>
	public void button6_Click(iGUIButton caller)
	{
		print("------------------------addFullStorm");
	}
	
	public void JetPackButton1_Click(iGUIButton caller)
	{
		print("------------------------addFullStorm");
		if(PlayerPrefs.GetInt("galrafen_model") == 2)
		{
			return;
		}
		if(_ninja._activeAbility != AbilityType.None)
		{
			return;
		}
		
		int coins = PlayerPrefs.GetInt("coins");
		print("cin---------------count = "+coins);
		// Three coins buy storm charges: the count is BonusThunderAttackCount + 1, so a stored 2
		// lights 3 slots in both storm views. Mode 2 already returned above, so the -1 that Start
		// stores there never reaches this path.
		if(coins >= 3)
		{
			PlayerPrefs.SetInt("coins", coins-3);
			int stormCount = PlayerPrefs.GetInt("BonusThunderAttackCount") + 1;
			_ninja.StormStrikeCount = stormCount;
			
			_ninja.StormStrikeCountInGame = stormCount;
			setStormView(stormCount);
			updateStormView(stormCount);
			GameServer._instance.globalPause        = false;
			Time.timeScale = 1.5f;
		}else
		{
			window7.enabled = true;
			print("------------------------3Cin  not");
			Time.timeScale = 0;
			GameServer._instance.globalPause        = true;
			return;
		}
	}
	
	public void button7_Click(iGUIButton caller)
	{
		print("YES");
	}
	
	public void button8_Click(iGUIButton caller)
	{
		print("NO");
		// Declining goes through the same path as button77_Click.
		button77_Click(null);
	}
	
	public void GamePlayHelpButton1_Click(iGUIButton caller)
	{
		print("---------------------------");
		
		if(_ninja._activeAbility != AbilityType.None)
		{
			return;
		}
		
		// Going passive starts the cooldown that Update counts against CD. The start of the jet
		// pack is delayed 0.2 scaled seconds through InvokestartJetPack2.
		GamePlayHelpButton1.passive = true;
		EffectsManager.Instance.SoundsSource[1].Play((Resources.Load("Audio/meSounds/NinjaMp3/" + 17.ToString()) as AudioClip), false);
		
		_ninja._activeAbility = AbilityType.None;
		_ninja._playerAnimComp.Stop();
		
		Invoke("InvokestartJetPack2",0.2f);
		
	}
	
	void InvokestartJetPack2()
	{
		_ninja.startJetPack2();
	}
	
	public void StartGameButton_Click(iGUIButton caller)
	{
		// Same 500-score start as button5_Click.
		button5_Click(null);
	}
	
	#endregion
	
	#region getting started
	/// <summary>
	/// Closes window2, resumes at once and revives through setAbilityTypeStorm2 with enemies
	/// re-enabled.
	/// </summary>
	public void image11_Click(iGUIButton caller)
	{
		print("-------------------------image11_Click");
		isimage11_Click = false;
		window2.enabled = false;
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
		_ninja.isOnAbility = false;
		_ninja.levelFinished = false;
		_ninja.disableEnemies = false;
		_ninja.setAbilityTypeStorm2();
	}
	
	public void button77_Click(iGUIButton caller)
	{
		print("-------------------------image77_Click");
		isimage11_Click = false;
		window2.enabled = false;
		PlayerPrefs.SetInt("FristWarrior", 1);
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
		// Stores a first-use flag for the ability in mAbilityType. For W it revives instead, and
		// other values only close and resume.
		switch(mAbilityType)
		{
			
			case AbilityType.Rocket:
				PlayerPrefs.SetInt("FristRocket", 1);
				break;
			case AbilityType.Fan:
				PlayerPrefs.SetInt("FristFan", 1);
				break;
			case AbilityType.Umbrella:
				PlayerPrefs.SetInt("FristUmbrella", 1);
				break;
			case AbilityType.Chilli:
				PlayerPrefs.SetInt("FristChilli", 1);
				break;
			case AbilityType.BouncingBall:
				PlayerPrefs.SetInt("FristBouncingBall", 1);
				break;
			case AbilityType.W:
				_ninja.isOnAbility = false;
				_ninja.levelFinished = false;
				_ninja.disableEnemies = false;
				_ninja.setAbilityTypeStorm2();
				break;
		}
		
	}
	public void ShowView()
	{
		window1.enabled = true;
		AnimationComponent.InitShowImageView();
		// A frist_resurrection of 1 offers only the free button3. Values 0, 2 or any other offer
		// the paid button1 and button2.
		if(PlayerPrefs.GetInt("frist_resurrection") == 1)
		{
			button1.enabled = false;
			button2.enabled = false;
			button3.enabled = true;
		}else
		{
			button1.enabled = true;
			button2.enabled = true;
			button3.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Hides the revive window and all three of its buttons.
	/// </summary>
	public void CloseView()
	{
		window1.enabled = false;
		button1.enabled = false;
		button2.enabled = false;
		button3.enabled = false;
	}
	
	
	public void StartGameButton66_Click(iGUIButton caller)
	{
		print("-----------------StartGameButton66_Click");
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
		window66.enabled = false;
		_ninja.setAbilityTypeJetPack();
	}
	
	/// <summary>
	/// GamePlayHelpButton1_Click still returns early if an ability is active, leaving the window
	/// closed and time running.
	/// </summary>
	public void StartGameButton22_Click(iGUIButton caller)
	{
		print("-----------------StartGameButton22_Click");
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
		window5.enabled = false;
		GamePlayHelpButton1_Click(null);
	}
	
	public void StartGameButton2_Click(iGUIButton caller)
	{
		print("-----------------StartGameButton2_Click");
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
		window3.enabled = false;
		window3_1.enabled = false;
		window3_2.enabled = false;
		window3_3.enabled = false;
	}
	
	public void StartGameButton3_Click(iGUIButton caller)
	{
		print("---------------StartGameButton3_Click");
		int score = PlayerPrefs.GetInt("score");
		// Same 500-score start as button5_Click, but a shortfall only clears label5 and the
		// loading window closes either way.
		if(score >= 500)
		{
			PlayerPrefs.SetInt("score", score-500);
			Invoke("startTheGameSound", 0.2f);
		}else
		{
			label5.label.text = string.Empty;
		}
		LoadingContainer1.enabled = false;
		MainWindow.enabled = false;
	}
	
	public void StartGameButton4_Click(iGUIButton caller)
	{
		print("---------------StartGameButton4_Click");
		LoadingContainer1.enabled = false;
		MainWindow.enabled = false;
		Time.timeScale = 1.5f;
		GameServer._instance.globalPause = false;
	}
	
	public void ShowImageView(int index)
	{
		// All three are hidden first, so an index other than 1 to 3 leaves none visible.
		image44.enabled = false;
		image55.enabled = false;
		image66.enabled = false;
		
		switch(index)
    	{
	    	case 1:
	    		image44.enabled = true;
				break;
	    	case 2:
	    		image55.enabled = true;
				break;
			case 3:
				image66.enabled = true;
				break;
    	}
	}
	

	
	public void button66_Click(iGUIButton caller)
	{
		print("---------------button66_Click");
		GameOverContainer3.enabled = false;
		// The main-menu story handler runs before BonusThunderAttackCount is set to 4, so a later
		// JetPackButton1_Click buys 5 charges.
		iGUICode_MainMenuScene.getInstance().MMStoryButton_Click(null);
		PlayerPrefs.SetInt("BonusThunderAttackCount", 4);
	}
	
	
	#endregion
	
	#region 商品付款
	public void payItem(StatisticManager.ItemId item)
	{
		// Sends the order with this GameObject, and the result string comes back to OnOrderSuccess
		// or OnOrderFailed.
		StatisticManager.Instance.mmHandle(StatisticManager.mmFunc.order_n, item, gameObject);
	}
	
	void OnOrderSuccess(string result)
    {
		print("OnOrderSuccess-----------------------------result = " + result);
		// The app id joined with 15 forms the item-15 result. On a match, window8 confirms the
		// purchase, an open pause menu closes, 10 coins are added and the label4 pref rises by 5.
		// Any result matching neither branch is ignored.
		if((StatisticManager.mmAppId + ""+15).Equals(result))
		{
			window7.enabled = false;
			window8.enabled = true;
			if(PauseMenuContainer.enabled && MainWindow.enabled)
			{
				MainWindow.enabled = false;
				PauseMenuContainer.enabled = false;
				showPowerBar();
			}
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 10);
			PlayerPrefs.SetInt("label4", PlayerPrefs.GetInt("label4") + 5);
		}else if((StatisticManager.mmAppId + "02").Equals(result))
		{
			// The item-2 path resumes and then takes the free revive, setting frist_resurrection
			// to 2. PauseBackButton_Click has already closed the pause menu, so the check below
			// finds nothing to close.
			PauseBackButton_Click(null);
			button3_Click(null);
			
			if(PauseMenuContainer.enabled && MainWindow.enabled)
			{
				MainWindow.enabled = false;
				PauseMenuContainer.enabled = false;
				showPowerBar();
			}
		}
    }
	
	void OnOrderFailed(string result)
    {
		// Closes window7 and resumes through PauseBackButton_Click, which shows the gameplay HUD
		// whether or not the pause menu was open.
		window7.enabled = false;
		print("OnOrderFailed-----------------------------result = " + result);
		PauseBackButton_Click(null);
    }
	
	#endregion
	#endregion
}
