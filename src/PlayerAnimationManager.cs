/*
 * Loads the hero's animation textures for the skin stored under the hero preference key, plus
 * shared barrier frames, and exposes them as properties. Start checks the stored skin, sizes the
 * looping frame array for it and starts a named coroutine. That coroutine registers with
 * LevelManager, loads one or two textures per frame, then sets both loaded flags and unregisters.
 * ChangePLayerSkinAnimation rereads the preference and, if the skin changed, replaces the frame
 * array and restarts the coroutine. _loadedSkinName picks both the load path and the frame count.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimationManager : MonoBehaviour, IManager
{
    #region singleton
    public static PlayerAnimationManager Instance { get; private set; }
    #endregion

    #region private variables
    /// <summary>
    /// Looping frames for the loaded skin, with length _playerUsedSkinRandomAnimationCount.
    /// </summary>
    private Texture2D[] _playerRandomAnimation;
    private int _playerNinjaSkinRandomAnimationCount;
    private int _playerOtherSkinsRandomAnimationCount;
    /// <summary>
    /// Copied from one of the two counts whenever the loaded skin changes: 9 for Ninja and 14 for
    /// the others.
    /// </summary>
    private int _playerUsedSkinRandomAnimationCount;
    /// <summary>
    /// Zero-based index of the frame last returned by PlayerRandomAnimation.
    /// </summary>
    private int _playerCurrentRandomAnimationNumber = 0;

    private bool _isAnimationLoaded = false;

    /// <summary>
    /// Marked serialized, these show in the inspector. _loadedSkinName is compared with the stored
    /// preference to decide whether to reload.
    /// </summary>
    [SerializeField]
    private string _selectedSkinName;
    [SerializeField]
    private string _loadedSkinName;
    #endregion

    #region IManager implementation
    private bool _isImportantLoaded = false;
    private bool _isLoaded = false;

    public bool IsImportantLoaded()
    {
        return _isImportantLoaded;
    }

    public bool IsLoaded()
    {
        return _isLoaded;
    }
    #endregion

    #region properties
    /// <summary>
    /// Advances before reading, so the first read returns index 1 and index 0 comes only after the
    /// wrap. With 9 frames the counter runs 1 to 8, and a counter of 8 is not below 8, so it resets
    /// to 0. All reads share one counter.
    /// </summary>
    public Texture2D PlayerRandomAnimation
    {
        get
        {
            if (_playerCurrentRandomAnimationNumber >= 0 && _playerCurrentRandomAnimationNumber < _playerUsedSkinRandomAnimationCount - 1)
            {
                ++_playerCurrentRandomAnimationNumber;
            }
            else
            {
                _playerCurrentRandomAnimationNumber = 0;
            }

            return _playerRandomAnimation[_playerCurrentRandomAnimationNumber];
        }
    }

    public Texture2D AnimationEnd { get; private set; }
    public Texture2D AnimationUp { get; private set; }
    public Texture2D Comet { get; private set; }
    public Texture2D Crashed { get; private set; }
    public Texture2D Door { get; private set; }
    public Texture2D DoorBreaker { get; private set; }
    public Texture2D Jetpack { get; private set; }
    public Texture2D Jetpackloop { get; private set; }
    public Texture2D Kolobok06 { get; private set; }
    public Texture2D Kolobok09 { get; private set; }
    public Texture2D Kolobok10 { get; private set; }
    public Texture2D Kolobok11 { get; private set; }
    public Texture2D Kolobok13 { get; private set; }
    public Texture2D StartBamboo { get; private set; }
    public Texture2D StartBendPose { get; private set; }
    public Texture2D StartLoop { get; private set; }
    public Texture2D Stormattack { get; private set; }
    public Texture2D Stormstrike { get; private set; }

    /// <summary>
    /// Three frames for each of three speeds, loaded from a shared Barrier folder rather than the
    /// skin's folder.
    /// </summary>
    public Texture2D[] _barrierTextureLowSpeed { get; private set; }
    public Texture2D[] _barrierTextureMediumSpeed { get; private set; }
    public Texture2D[] _barrierTextureHighSpeed { get; private set; }
    #endregion

    #region private methods
    /// <summary>
    /// Maps the loaded skin to its Resources folder, and any other name loads the Ninja folder.
    /// </summary>
    private string GeneratePathToSkinAnimation()
    {
        switch (_loadedSkinName)
        {
            case "Ninja":
                return "HeroAnimation/Ninja/";

            case "Gentlman":
                return "HeroAnimation/Gentlman/";

            case "Santa":
                return "HeroAnimation/Santa/";

            case "Robot":
                return "HeroAnimation/Robot/";

            default:
                return "HeroAnimation/Ninja/";
        }
    }
    #endregion

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;

            DontDestroyOnLoad(this.gameObject);
        }

        // The Ninja skin loads 9 looping frames and each other skin 14, from files animation1
        // onward.
        _playerNinjaSkinRandomAnimationCount = 9;
        _playerOtherSkinsRandomAnimationCount = 14;
    }

    #region Unity flow
    private void Start()
    {
        // A duplicate from a reloaded scene is destroyed at the end of this frame and loads nothing.
        if (Instance != this) return;
        _selectedSkinName = PlayerPrefs.GetString("hero");

        // Allocated once here. Skin changes reuse these arrays, since the barrier paths do not
        // depend on the skin.
        _barrierTextureLowSpeed = new Texture2D[3];
        _barrierTextureMediumSpeed = new Texture2D[3];
        _barrierTextureHighSpeed = new Texture2D[3];

        //Forced setup for Ninja when the stored skin is unknown.
        if (_selectedSkinName != "Santa" && _selectedSkinName != "Robot" && _selectedSkinName != "Gentlman" && _selectedSkinName != "Ninja")
        {
            PlayerPrefs.SetString("hero", "Ninja");
            _selectedSkinName = "Ninja";
        }
        
        // Counts are chosen only when the stored skin differs from the loaded one.
        if (_selectedSkinName != _loadedSkinName)
        {
            _loadedSkinName = _selectedSkinName;

            if (_loadedSkinName == "Ninja")
            {
                _playerUsedSkinRandomAnimationCount = _playerNinjaSkinRandomAnimationCount;
            }
            else
            {
                _playerUsedSkinRandomAnimationCount = _playerOtherSkinsRandomAnimationCount;
            }
        }
        // Sized after the check so that the load loop fills every slot for the chosen count.
        _playerRandomAnimation = new Texture2D[_playerUsedSkinRandomAnimationCount];

        // Started by name so that StopCoroutine with the same name can halt it on a skin change.
        StartCoroutine("LoadPlayerAnimations");
    }
    #endregion   

    #region public methods
    /// <summary>
    /// Call after Start, which allocates the barrier arrays that the reload fills. Does nothing
    /// when the stored skin already matches the loaded one.
    /// </summary>
    public void ChangePLayerSkinAnimation()
    {
        _selectedSkinName = PlayerPrefs.GetString("hero");
        
        if (_loadedSkinName != _selectedSkinName)
        {
            _loadedSkinName = _selectedSkinName;

            if (_loadedSkinName == "Ninja")
            {
                _playerUsedSkinRandomAnimationCount = _playerNinjaSkinRandomAnimationCount;
            }
            else
            {
                _playerUsedSkinRandomAnimationCount = _playerOtherSkinsRandomAnimationCount;
            }
            // Replaced before loading, so PlayerRandomAnimation returns null frames until the loop
            // below fills them. A load still running for the earlier skin stops here.
            _playerRandomAnimation = new Texture2D[_playerUsedSkinRandomAnimationCount];

            // Stops any earlier run so that two runs do not interleave writes to the same
            // properties.
            StopCoroutine("LoadPlayerAnimations");
            StartCoroutine("LoadPlayerAnimations");
        }
    }
    #endregion

    #region private methods
    private IEnumerator LoadPlayerAnimations()
    {
        // The path is fixed at the start of each run from _loadedSkinName.
        string pathToSkinAnimation = GeneratePathToSkinAnimation();

        // Registration holds back scene activation; a new run replaces a stopped one, which never
        // unregistered, so the skin is loaded again before the level starts.
        _isLoaded = false;
        _isImportantLoaded = false;
        LevelManager.Instance.AddManagerToObserve(this);

        // The start pose textures load first, then the looping frames.
        StartLoop = Resources.Load(pathToSkinAnimation + "startLoop") as Texture2D;
        yield return new WaitForEndOfFrame();

        StartBamboo = Resources.Load(pathToSkinAnimation + "startBamboo") as Texture2D;
        yield return new WaitForEndOfFrame();
        
        StartBendPose = Resources.Load(pathToSkinAnimation + "startBendPose") as Texture2D;
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < _playerUsedSkinRandomAnimationCount; ++i)
        {
            _playerRandomAnimation[i] = Resources.Load(pathToSkinAnimation + "animation" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        // Each pass loads the i-th frame of the low, medium and high speed sets, yielding after
        // each one.
        for (int i = 0; i < 3; ++i)
        {
            _barrierTextureLowSpeed[i] = Resources.Load("HeroAnimation/Barrier/fly_01_0" + (i + 1)) as Texture2D;
            yield return new WaitForEndOfFrame();

            _barrierTextureMediumSpeed[i] = Resources.Load("HeroAnimation/Barrier/fly_02_0" + (i + 1)) as Texture2D;
            yield return new WaitForEndOfFrame();

            _barrierTextureHighSpeed[i] = Resources.Load("HeroAnimation/Barrier/fly_03_0" + (i + 1)) as Texture2D;
            yield return new WaitForEndOfFrame();
        }

        // From here on, two textures may load between yields.
        Crashed = Resources.Load(pathToSkinAnimation + "crashed") as Texture2D;
        Comet = Resources.Load(pathToSkinAnimation + "comet") as Texture2D;
        yield return new WaitForEndOfFrame();

        AnimationUp = Resources.Load(pathToSkinAnimation + "animationUp") as Texture2D;
        yield return new WaitForEndOfFrame();

        Door = Resources.Load(pathToSkinAnimation + "door") as Texture2D;
        DoorBreaker = Resources.Load(pathToSkinAnimation + "doorBreaker") as Texture2D;
        yield return new WaitForEndOfFrame();

        Jetpack = Resources.Load(pathToSkinAnimation + "jetpack") as Texture2D;
        Jetpackloop = Resources.Load(pathToSkinAnimation + "jetpackloop") as Texture2D;
        yield return new WaitForEndOfFrame();

        Kolobok06 = Resources.Load(pathToSkinAnimation + "kolobok_06") as Texture2D;
        Kolobok09 = Resources.Load(pathToSkinAnimation + "kolobok_09") as Texture2D;
        yield return new WaitForEndOfFrame();

        Kolobok10 = Resources.Load(pathToSkinAnimation + "kolobok_10") as Texture2D;
        Kolobok11 = Resources.Load(pathToSkinAnimation + "kolobok_11") as Texture2D;
        yield return new WaitForEndOfFrame();

        Kolobok13 = Resources.Load(pathToSkinAnimation + "kolobok_13") as Texture2D;

        AnimationEnd = Resources.Load(pathToSkinAnimation + "animationEnd") as Texture2D;
        yield return new WaitForEndOfFrame();

        // These two load in the same frame in which the flags are set, with no yield between.
        Stormattack = Resources.Load(pathToSkinAnimation + "stormattack") as Texture2D;
        Stormstrike = Resources.Load(pathToSkinAnimation + "stormstrike") as Texture2D;

        _isLoaded = true;
        _isImportantLoaded = true;
        // Unregistering lets LevelManager activate the scene once the other managers have also
        // removed themselves.
        LevelManager.Instance.RemoveManagerFromObserving(this);
    }
    #endregion
}
