/*
 * Holds the run's shared state and the launch step. Awake publishes the instance in _instance and
 * sets the first stage distance from the galrafen_model preference. Start caches scene heights,
 * the slider range and bonus counts from PlayerPrefs. While _state is PowerAnim, Update swings a
 * power slider, and a click schedules startTheGame, which turns the slider offset into power, may
 * grant a bonus, fires the ninja and moves to Shot. GetRandomEnemyForLevel picks enemy types by
 * weighted roll, with bonus counts widening some bands.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameServer : MonoBehaviour {

	public 		bool isShot ;
	public 		bool isGameOver;

    private const float MaxShootSpeed = 48f;
    private const float MinShootSpeed = 33f;
	public bool ShowMaster;
	public float power;
    /// <summary>
    /// Stage boundaries in world x; BGManagerServival compares camera and background positions
    /// against them.
    /// </summary>
    public const int secondLevelDistance = 14336;
    public const int therdLevelDistance = 36864;
    public const int forthLevelDistance = 73728;

	/// <summary>
	/// Static and set in Awake, so it keeps its last value across scenes; a galrafen_model other
	/// than 0 or 1 leaves it unchanged.
	/// </summary>
	public static int firstLevelDistance = 3072;
	public Transform _minLimitPower;
	public Transform _maxLimitPower;
	public Transform _PowerSlider;
	private int powerDir = 1;
	private  float powerDist;
	public float originalSliderPos;
	private Vector3 powerMidPoint;
	private float powerDeltaTime = 0.5f;
	public GameState _state;
	public GameServer()
	{
	}

	/// <summary>
	/// Truncated y positions of the objects named meleeHeight, rangedMinHeight and rangedMaxHeight,
	/// read in Start.
	/// </summary>
	[HideInInspector]
	public int meleeHeight;
	[HideInInspector]
	public int rangedMinHeight;
	[HideInInspector]
	public int rangedMaxHeight;

	public bool globalPause = false;

	public static GameServer _instance;

	public NinjaController _ninja;
	public List<int> enemiesForGivenLevel;
	public int riceScore;
	public float baseWidth;
	[System.NonSerialized]
	public float shootAngle = 25;
	public int noOfPlatforms;

	public LoadGameScene _loadScene;

	public int doughnutsCount =0;
	public int skipjacksCount =0;
	public int chineseUmbrellasCount =0;
	public int helibikeCount = 0;
	public int salsaCount = 0;
	public int fireworksCount = 0;
	public int moreRiceCount = 0;
	public int powerCount = 0;
	
	public static int countEnemy;


	public System.Random random;
	public bool _disableGeneration = false;

	public Transform bambooBushBack;
	public Transform bambooBushFront;
	public Transform PowerBar;

	void Awake()
	{
				// Set in Awake, before any Start runs, so other scripts can use _instance from
				// their own Start.
				_instance = this;


			if (PlayerPrefs.GetInt ("galrafen_model") == 0) {

					firstLevelDistance = 3072;
					print("----------------------------------firstLevelDistance = 3072");
			} else if (PlayerPrefs.GetInt ("galrafen_model") == 1) {
				firstLevelDistance = int.MaxValue-500;
					print("----------------------------------firstLevelDistance = int.MaxValue-500");
			}
		}

	void Start () 
	{
		// The seed is the whole number of seconds since startup, truncated.
		random = new System.Random((int)Time.realtimeSinceStartup);
		print ("(int)Time.realtimeSinceStartup ============================" + (int)Time.realtimeSinceStartup);

		
		// Full slider travel; startTheGame measures power against half of it.
		powerDist = Vector3.Distance(_minLimitPower.localPosition, _maxLimitPower.localPosition);
		
		baseWidth = ResolutionAdjuster._instance._worldWidth;
		noOfPlatforms = GameObject.FindGameObjectsWithTag("platform").Length;
		meleeHeight = (int) GameObject.Find("meleeHeight").transform.position.y;
		rangedMinHeight = (int) GameObject.Find("rangedMinHeight").transform.position.y;
		rangedMaxHeight = (int) GameObject.Find("rangedMaxHeight").transform.position.y;
		originalSliderPos = _PowerSlider.localPosition.x;
		
		
		doughnutsCount = PlayerPrefs.GetInt ("BonusDoughnutsCount");
		skipjacksCount = PlayerPrefs.GetInt ("BonusSkipjacksCount");
		chineseUmbrellasCount =	PlayerPrefs.GetInt ("BonusChineseUmbrellasCount");
		helibikeCount = PlayerPrefs.GetInt ("BonusHelibikeCount");
		salsaCount = PlayerPrefs.GetInt ("BonusSalsaCount");
		fireworksCount = PlayerPrefs.GetInt ("BonusFireworksCount");
		powerCount = PlayerPrefs.GetInt ("BonusRubberSuspendersCount");
		
		moreRiceCount = PlayerPrefs.GetInt ("BonusMoreRiceCount");
		
		// The step sound plays once and the rope sound loops until startTheGame stops both.
		EffectsManager.Instance.SoundsSource[0].Play(EffectsManager.Instance.AudioClips.NinjaStepsAudio, false);
		EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaRopeAudio, true);
	}
	
	void Update () 
	{
        switch (_state)
        {
            case GameState.PowerAnim:

                // Moves the slider at 2 * powerDist * 0.513, about 1.03 travels per second, so one
                // sweep takes just under a second; once a limit is reached or passed, that frame
                // flips the direction instead of moving.
                if ((powerDir == 1 && _PowerSlider.localPosition.x < _maxLimitPower.localPosition.x) || (powerDir == -1 && _PowerSlider.localPosition.x > _minLimitPower.localPosition.x))
                {
                    _PowerSlider.localPosition = new Vector3(_PowerSlider.localPosition.x + powerDir * powerDist / powerDeltaTime * Time.deltaTime * 0.513f, _PowerSlider.localPosition.y, _PowerSlider.localPosition.z);
                }
                else
                {
                    powerDir *= -1;
                }

                if (Input.GetMouseButtonDown(0) && !globalPause)
                {
                    print("GetMouseButtonDown start pressed");
                    // Launch is delayed 0.2 s, and startTheGame rechecks isShot and globalPause
                    // when it runs.
                    Invoke("startTheGame", 0.2f);

                }
                break;
            default:
                break;
        
        }
		
		
		
	}
	
	public void startTheGame()
	{
		
			print("startTheGame global pause " + globalPause);
			if(!isShot && !globalPause)
			{
			// Power is 1 with the slider at local x 0 and falls linearly to 0 at half the travel.
			// Example: travel 4 and slider at 0.2 give 1 - 0.2/2 = 0.9, which earns the master
			// bonus.
			power =   (1-Mathf.Abs(_PowerSlider.localPosition.x)/(powerDist * 0.5f)) ;
			EffectsManager.Instance.SoundsSource[0].Stop();
			EffectsManager.Instance.SoundsSource[1].Stop();
            if (PlayerPrefs.GetInt("galrafen_model")==2)
            {
                // galrafen_model 2 always launches at full power and so always earns the bonus.
                power = 1;
            }
				if( power > 0.85f)
				{
					_PowerSlider.localPosition = new Vector3(originalSliderPos,_PowerSlider.localPosition.y,_PowerSlider.localPosition.z);
					// Example: moreRiceCount 2 makes the bonus 100 + 60 = 160 rice.
					riceScore += 100  + moreRiceCount * 30;
					_ninja.gameScore = riceScore;
					ShowMaster = true;
					EffectsManager.Instance.SoundsSource[0].Play(EffectsManager.Instance.AudioClips.NinjaMasterAudio, false);
					
					StatisticManager.Instance.IdealStartsCount++;
				}
			EffectsManager.Instance.SoundsSource[1].Play(EffectsManager.Instance.AudioClips.NinjaRopeShotAudio, false);
			EffectsManager.Instance.MusicSource[0].Play(EffectsManager.Instance.AudioClips.GameSceneAudio, true);
			// Speed is 33 plus (15 + 3 per powerCount) scaled by power: power 1 with powerCount 0
			// gives 48; power 0.5 with powerCount 2 gives 33 + 21 * 0.5 = 43.5.
			_ninja.Shoot(shootAngle,  MinShootSpeed + (15 +3 * powerCount) *power);
			_state = GameState.Shot;
			bambooBushBack.renderer.enabled = false;
			bambooBushFront.renderer.enabled = false;


			}
	}
	
	/// <summary>
	/// Rolls 0 to 106 and maps bands to indices of enemiesForGivenLevel, which needs at least 13
	/// entries. Fixed bands: 0–19 give index 0 or 2 by galrafen_model, 20–29 index 1, 30–39 index
	/// 2, 40–45 index 3, 46–51 index 4, 52–57 index 7, 58–63 index 6; rolls 105 and 106 fall to
	/// index 2.
	/// </summary>
	public EnemyType GetRandomEnemyForLevel(){
		int roll = 0;
		roll = random.Next(0,107);
		if(roll < 20)
		{
			if(PlayerPrefs.GetInt ("galrafen_model") == 0)
			{
				return (EnemyType)enemiesForGivenLevel[0];
			}
			else
		   if(PlayerPrefs.GetInt ("galrafen_model") == 1)
			{
				return (EnemyType)enemiesForGivenLevel[2];
			}
		}
		else if(roll < 30)
		{
			return (EnemyType)enemiesForGivenLevel[1];
		}
		else if(roll < 40)
		{
			return (EnemyType)enemiesForGivenLevel[2];
		}
		else if(roll < 46)
		{
			// While iGUICode_scene.isOpenDY is set, this band gives index 2 instead of 3.
			if(iGUICode_scene.isOpenDY == true)
			{
				return (EnemyType)enemiesForGivenLevel[2];
			}
			return (EnemyType)enemiesForGivenLevel[3];
		}
		else if(roll < 52)
		{
			return (EnemyType)enemiesForGivenLevel[4];
		}
		else if(roll < 58)
		{
			return (EnemyType)enemiesForGivenLevel[7];
		}
		else if(roll < 64)
		{
			return (EnemyType)enemiesForGivenLevel[6];
		}
		else if(roll < 70)
		{
			// In each bonus band, the first bonus-count rolls give the bonus enemy and the rest
			// fall back. Example: chineseUmbrellasCount 2 makes rolls 64 and 65 give index 5 and
			// 66–69 fall back; a count of 0 never gives it, and 6 or more covers this whole band.
			if(( 64 + chineseUmbrellasCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[5];
			}
			else
			{
				if(PlayerPrefs.GetInt ("galrafen_model") == 0)
				{
					return (EnemyType)enemiesForGivenLevel[0];
				}
				else
					if(PlayerPrefs.GetInt ("galrafen_model") == 1)
				{
					return (EnemyType)enemiesForGivenLevel[2];
				}
			}
		}
		else if(roll < 77)
		{
			if(( 70 + fireworksCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[8];
			}
			else
			{
				return (EnemyType)enemiesForGivenLevel[2];
			}
		}
		else if(roll < 84)
		{
			if(( 77 + helibikeCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[9];
			}
			else
			{
				return (EnemyType)enemiesForGivenLevel[2];
			}
		}
		else if(roll < 91)
		{
			if(( 84 + skipjacksCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[10];
			}
			else
			{
				if(PlayerPrefs.GetInt ("galrafen_model") == 0)
				{
					return (EnemyType)enemiesForGivenLevel[0];
				}
				else
					if(PlayerPrefs.GetInt ("galrafen_model") == 1)
				{
					return (EnemyType)enemiesForGivenLevel[2];
				}
			}
		}
		else if(roll < 98)
		{
			if(( 91 + doughnutsCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[11];
			}
			else 
			{

				if(iGUICode_scene.isOpenDY == true)
				{
					return (EnemyType)enemiesForGivenLevel[2];
				}
				if(PlayerPrefs.GetInt ("galrafen_model") == 0)
				{
					return (EnemyType)enemiesForGivenLevel[0];
				}
				else
					if(PlayerPrefs.GetInt ("galrafen_model") == 1)
				{
					return (EnemyType)enemiesForGivenLevel[2];
				}
			}
		}
		else if(roll < 105)
		{
			if(( 98 + salsaCount) - roll > 0)
			{
				return (EnemyType)enemiesForGivenLevel[12];
			}
			else
			{
				if(PlayerPrefs.GetInt ("galrafen_model") == 0)
				{
					return (EnemyType)enemiesForGivenLevel[0];
				}
				else
					if(PlayerPrefs.GetInt ("galrafen_model") == 1)
				{
					return (EnemyType)enemiesForGivenLevel[2];
				}
			}
		}
		// Also reached when galrafen_model is neither 0 nor 1 and the branches above return
		// nothing.
		return (EnemyType)enemiesForGivenLevel[2];
	}
	
	private void ResetLevel(){
		
	}
	
}
