using System.Collections;
using UnityEngine;

/// <summary>
/// Loads every sound clip from Resources over many frames and reports progress through
/// IsImportantLoaded and IsLoaded.
/// </summary>
public class AudioClips : MonoBehaviour, IManager
{
    #region Private vars

    private int _currentNinjaActionsAudio;
    private int _numberNinjaActionsAudio;
    private AudioClip[] _ninjaActionsAudio;
    private int _currentNinjaBallonAudio;
    private int _currentNinjaDownAudio;
    private int _numberNinjaDownAudio;
    private AudioClip[] _ninjaDownAudio;
    private int _currentNinjaHighFallAudio;
    private int _numberNinjaHighFallAudio;
    private AudioClip[] _ninjaHighFallAudio;
    private int _currentEnemyDieAudio;
    private int _numberEnemyDieAudio;
    private AudioClip[] _enemyDieAudio;
    private bool _isImportantLoaded;
    private bool _isLoaded;

    #endregion
    #region Ninja

    /// <summary>
    /// Holds a reference to ninja actions audio.
    /// </summary>
    public AudioClip NinjaActionsAudio
    {
        get
        {
            // Round-robin getter: each read returns the next clip and moves the index on. With 18
            // clips, reads 1 to 18 return indexes 0 to 17, and read 19 resets and returns index 0.
            if (_currentNinjaActionsAudio >= 0 && _currentNinjaActionsAudio < _numberNinjaActionsAudio)
            {
                // Reading the property changes state, so a debugger watch or a second read also
                // advances the sequence.
                _currentNinjaActionsAudio++;
                return _ninjaActionsAudio[_currentNinjaActionsAudio - 1];
            }
            else
            {
                _currentNinjaActionsAudio = 1;
                return _ninjaActionsAudio[_currentNinjaActionsAudio - 1];
            }
        }
    }

    /// <summary>
    /// Holds a reference to Ninja Baloon 01.
    /// </summary>
    public AudioClip NinjaBallon01Audio { get; private set; }

    /// <summary>
    /// Holds a reference to Ninja Baloon 02.
    /// </summary>
    public AudioClip NinjaBallon02Audio { get; private set; }

    /// <summary>
    /// Holds a reference to Ninja bonus.
    /// </summary>
    public AudioClip NinjaBonusAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja seppuko event.
    /// </summary>
    public AudioClip NinjaBoomAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja comet fall event.
    /// </summary>
    public AudioClip NinjaCometAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja crashing wall after shuriken hits it.
    /// </summary>
    public AudioClip NinjaDoorCrashAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he dies.
    /// </summary>
    public AudioClip NinjaDownAudio
    {
        get
        {
            // Same round-robin as NinjaActionsAudio over 2 clips: reads go 0, 1, 0, 1.
            if (_currentNinjaDownAudio >= 0 && _currentNinjaDownAudio < _numberNinjaDownAudio)
            {
                _currentNinjaDownAudio++;
                return _ninjaDownAudio[_currentNinjaDownAudio - 1];
            }
            else
            {
                _currentNinjaDownAudio = 1;
                return _ninjaDownAudio[_currentNinjaDownAudio - 1];
            }
        }
    }

    /// <summary>
    /// Holds a reference to ninja fight sound.
    /// </summary>
    public AudioClip NinjaFightingAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja fly event.
    /// </summary>
    public AudioClip NinjaHelicopterAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he throws shuriken to the boss in the end level.
    /// </summary>
    public AudioClip NinjaMasterAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he takes comet shuriken.
    /// </summary>
    public AudioClip NinjaRoketAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja use rope.
    /// </summary>
    public AudioClip NinjaRopeAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja use rope shuriken.
    /// </summary>
    public AudioClip NinjaRopeShotAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja landing on the ground steps.
    /// </summary>
    public AudioClip NinjaStepsAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja storm blast event.
    /// </summary>
    public AudioClip NinjaStormBlastAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he throws shuriken to hit the boss.
    /// </summary>
    public AudioClip NinjaThunderHitAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he uses umbrella.
    /// </summary>
    public AudioClip NinjaUmbrellaAudio { get; private set; }

    /// <summary>
    /// Holds a reference to ninja sound when he falls from a high place.
    /// </summary>
    public AudioClip NinjaHighFallAudio
    {
        get
        {
            // Same round-robin over 2 clips.
            if (_currentNinjaHighFallAudio >= 0 && _currentNinjaHighFallAudio < _numberNinjaHighFallAudio)
            {
                _currentNinjaHighFallAudio++;
                return _ninjaHighFallAudio[_currentNinjaHighFallAudio - 1];
            }
            else
            {
                _currentNinjaHighFallAudio = 1;
                return _ninjaHighFallAudio[_currentNinjaHighFallAudio - 1];
            }
        }
    }

    #endregion
    #region Enemies

    /// <summary>
    /// Holds a reference to sound when enemy dies.
    /// </summary>
    public AudioClip EnemyDieAudio
    {
        get
        {
            // Same round-robin over 3 clips: reads go 0, 1, 2, 0.
            if (_currentEnemyDieAudio >= 0 && _currentEnemyDieAudio < _numberEnemyDieAudio)
            {
                _currentEnemyDieAudio++;
                return _enemyDieAudio[_currentEnemyDieAudio - 1];
            }
            else
            {
                _currentEnemyDieAudio = 1;
                return _enemyDieAudio[_currentEnemyDieAudio - 1];
            }
        }
    }

    /// <summary>
    /// Holds a reference to sound of shooting flame when kill the lamb.
    /// </summary>
    public AudioClip EnemyLampDieAudio { get; private set; }

    /// <summary>
    /// Holds a reference to sound enemy samurai die.
    /// </summary>
    public AudioClip EnemySamuraiDieAudio { get; private set; }

    /// <summary>
    /// Holds a reference to sound of spicy enemy die.
    /// </summary>
    public AudioClip EnemySpicyDieAudio { get; private set; }

    #endregion
    #region Shop

    /// <summary>
    /// Holds a reference to sound of click in the shop menu. 
    /// </summary>
    public AudioClip ShopClickAudio { get; private set; }

    /// <summary>
    /// Holds a reference to sound of the reaching new level of shuriken in the shop menu.
    /// </summary>
    public AudioClip ShopUpgrateAudio { get; private set; }

    #endregion
    #region Music

    /// <summary>
    /// Holds a reference to main meny music.
    /// </summary>
    public AudioClip MainMenuAudio { get; private set; }

    /// <summary>
    /// Holds a reference to music on in game scene.
    /// </summary>
    public AudioClip GameSceneAudio { get; private set; }

    #endregion
    #region Methods

    public bool IsImportantLoaded()
    {
        return _isImportantLoaded;
    }

    public bool IsLoaded()
    {
        return _isLoaded;
    }

    #endregion
    #region MonoMethods

    /// <summary>
    /// Array sizes must match the number of numbered files on disk; the load loops build file names
    /// from these counts.
    /// </summary>
    private void Awake()
    {
        _numberNinjaActionsAudio = 18;
        _ninjaActionsAudio = new AudioClip[_numberNinjaActionsAudio];
        _numberNinjaDownAudio = 2;
        _ninjaDownAudio = new AudioClip[_numberNinjaDownAudio];
        _numberNinjaHighFallAudio = 2;
        _ninjaHighFallAudio = new AudioClip[_numberNinjaHighFallAudio];
        _numberEnemyDieAudio = 3;
        _enemyDieAudio = new AudioClip[_numberEnemyDieAudio];
    }

    private void Start()
    {
        StartCoroutine(InitAudioClips());
    }

    private IEnumerator InitAudioClips()
    {
        // Registered only while the menu music loads; that is the only clip loaded before
        // _isImportantLoaded is set.
        LevelManager.Instance.AddManagerToObserve(this);
        MainMenuAudio = Resources.Load("Audio/meMusic/NinjaMenuMusic") as AudioClip;
        // Each WaitForEndOfFrame spreads the loads across frames instead of blocking one frame.
        yield return new WaitForEndOfFrame();
        _isImportantLoaded = true;
        // Removed from observation once the important part is done; everything after loads in the
        // background.
        LevelManager.Instance.RemoveManagerFromObserving(this);

        yield return new WaitForEndOfFrame();

        GameSceneAudio = Resources.Load("Audio/meMusic/NinjaGamePlay") as AudioClip;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < _numberNinjaActionsAudio; i++)
        {
            // Names run 1 to 18 with no zero padding, unlike the "_0" prefixed names below, which
            // only stay right for single-digit counts.
            _ninjaActionsAudio[i] = Resources.Load("Audio/meSounds/NinjaMp3/" + (i + 1).ToString())
                                                    as AudioClip;
            yield return new WaitForEndOfFrame();
        }

        NinjaBallon01Audio = Resources.Load("Audio/meSounds/mp3/Balloon_01") as AudioClip;
        NinjaBallon02Audio = Resources.Load("Audio/meSounds/mp3/Balloon_02") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaBonusAudio = Resources.Load("Audio/meSounds/mp3/Bonus_scoll") as AudioClip;
        NinjaBoomAudio = Resources.Load("Audio/meSounds/mp3/Boom") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaCometAudio = Resources.Load("Audio/meSounds/mp3/comet_fall") as AudioClip;
        NinjaDoorCrashAudio = Resources.Load("Audio/meSounds/mp3/Door_crash_sound") as AudioClip;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < _numberNinjaDownAudio; i++)
        {
            _ninjaDownAudio[i] = Resources.Load("Audio/meSounds/mp3/Down_0" + (i + 1).ToString())
                                                    as AudioClip;
        }
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < _numberNinjaHighFallAudio; i++)
        {
            _ninjaHighFallAudio[i] = Resources.Load("Audio/meSounds/mp3/high_fall_0" + (i + 1).ToString())
                                                    as AudioClip;
        }
        yield return new WaitForEndOfFrame();
        NinjaFightingAudio = Resources.Load("Audio/meSounds/mp3/Fighting") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaHelicopterAudio = Resources.Load("Audio/meSounds/mp3/Helicopter") as AudioClip;
        NinjaMasterAudio = Resources.Load("Audio/meSounds/mp3/Master") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaRoketAudio = Resources.Load("Audio/meSounds/mp3/Roket") as AudioClip;
        NinjaRopeAudio = Resources.Load("Audio/meSounds/mp3/Rope") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaRopeShotAudio = Resources.Load("Audio/meSounds/mp3/RopeShot") as AudioClip;
        NinjaStepsAudio = Resources.Load("Audio/meSounds/mp3/Steps") as AudioClip;
        NinjaStormBlastAudio = Resources.Load("Audio/meSounds/mp3/StormBlast") as AudioClip;
        yield return new WaitForEndOfFrame();
        NinjaThunderHitAudio = Resources.Load("Audio/meSounds/mp3/ThunderHit") as AudioClip;
        NinjaUmbrellaAudio = Resources.Load("Audio/meSounds/mp3/Umbrella") as AudioClip;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < _numberEnemyDieAudio; i++)
        {
            _enemyDieAudio[i] = Resources.Load("Audio/meSounds/mp3/enemy_die_sound_0" + (i + 1).ToString())
                                                    as AudioClip;
        }
        yield return new WaitForEndOfFrame();
        EnemyLampDieAudio = Resources.Load("Audio/meSounds/mp3/enemy_lamp_die_sound") as AudioClip;
        EnemySamuraiDieAudio = Resources.Load("Audio/meSounds/mp3/enemy_samurai_die_sound_01") as AudioClip;
        EnemySpicyDieAudio = Resources.Load("Audio/meSounds/mp3/enemy_spicy_die_sound") as AudioClip;
        yield return new WaitForEndOfFrame();
        ShopClickAudio = Resources.Load("Audio/meSounds/mp3/Click") as AudioClip;
        ShopUpgrateAudio = Resources.Load("Audio/meSounds/mp3/Upgrate") as AudioClip;
        // Until this is set, clips loaded later are null and the round-robin getters return null
        // entries.
        _isLoaded = true;
    }

    #endregion
}
