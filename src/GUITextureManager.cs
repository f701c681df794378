/*
 * Loads the gameplay interface textures from Resources and hands them out, either by frame number
 * or as looping frame sequences. The single persistent instance starts a coroutine that loads one
 * texture per frame, with the white fan frames and the tips master texture first. While those
 * load, it stays registered with LevelManager, which holds scene activation until its observed
 * list empties. It then sets the important flag, unregisters, and keeps loading the storm strike,
 * red fan and tips frames in the background before it sets the full loaded flag. Until that flag
 * is set, array entries may still be null.
 */
using UnityEngine;
using System.Collections;

public class GUITextureManager : MonoBehaviour, IManager
{
    #region singleton
    /// <summary>
    /// Set by the first instance to run Awake. Later copies are destroyed, so static access reaches
    /// the object kept across scene loads.
    /// </summary>
    public static GUITextureManager Instance { get; private set; }
    #endregion

    #region private variables
    /// <summary>
    /// Each sequence below keeps a position counter, a count and the texture array. The count sizes
    /// the array in Awake and bounds its load loop. The 21 storm strike frames load from files
    /// numbered 1 to 21.
    /// </summary>
    private int _stormStrikeIndicatorTextureCurrentNumber = 0;
    private int _stormStrikeIndicatorTextureCount = 21;
    private Texture2D[] _stormStrikeIndicatorTexture;

    /// <summary>
    /// Position counter for the looping getter below. It holds the one-based number of the frame
    /// last returned.
    /// </summary>
    private int _stormStrikeIndicatorLayer1TextureCurrentNumber = 0;
    private int _stormStrikeIndicatorLayer1TextureCount = 7;
    private Texture2D[] _stormStrikeIndicatorLayer1Texture;

    private int _stormStrikeIndicatorLayer2TextureCurrentNumber = 0;
    private int _stormStrikeIndicatorLayer2TextureCount = 7;
    private Texture2D[] _stormStrikeIndicatorLayer2Texture;

    private int _tipsHoldTextureCurrentNumber = 0;
    private int _tipsHoldTextureCount = 3;
    private Texture2D[] _tipsHoldTexture;

    private int _tipsSlideTextureCurrentNumber = 0;
    private int _tipsSlideTextureCount = 3;
    private Texture2D[] _tipsSlideTexture;

    private int _tipsTap1TextureCurrentNumber = 0;
    private int _tipsTap1TextureCount = 2;
    private Texture2D[] _tipsTap1Texture;

    private int _tipsTap2TextureCurrentNumber = 0;
    private int _tipsTap2TextureCount = 3;
    private Texture2D[] _tipsTap2Texture;

    private int _fanRedTextureCurrentNumber = 0;
    /// <summary>
    /// The 33 red fan frames load from files 1 to 33 and are read one-based through
    /// GetFanRedTextureAtIndex.
    /// </summary>
    private int _fanRedTextureCount = 33;
    private Texture2D[] _fanRedTexture;

    private int _fanWhiteTextureCurrentNumber = 0;
    /// <summary>
    /// White fan frames cover only numbers 16 to 33 inclusive, so the array holds 18 entries and
    /// frame n sits at slot n - 16.
    /// </summary>
    private int _fanWhiteTextureStartIndex = 16;
    private int _fanWhiteTextureEndIndex = 33;
    private Texture2D[] _fanWhiteTexture;

    /// <summary>
    /// Set once the white fan frames and the tips master texture are loaded. _isLoaded follows only
    /// after every remaining array is filled.
    /// </summary>
    private bool _isImportantLoaded = false;
    private bool _isLoaded = false;
    #endregion

    #region public variables
    public Texture2D StormStrikeIndicatorBackTexture { get; private set; }
    public Texture2D StormStrikeIndicatorCenterTexture { get; private set; }
    public Texture2D StormStrikeIndicatorCenterFillTexture { get; private set; }

    /// <summary>
    /// Each read advances the sequence and returns the next frame, wrapping after the last. With a
    /// count of 7, a counter of 0 returns index 0 and becomes 1, and a counter of 6 returns index 6
    /// and becomes 7. The next read finds 7 out of range, resets the counter to 1 and returns index
    /// 0 again. Reads from several callers share the one counter.
    /// </summary>
    public Texture2D StormStrikeIndicatorLayer1Texture
    {
        get
        {
            if (_stormStrikeIndicatorLayer1TextureCurrentNumber >= 0 && _stormStrikeIndicatorLayer1TextureCurrentNumber < _stormStrikeIndicatorLayer1TextureCount)
            {
                ++_stormStrikeIndicatorLayer1TextureCurrentNumber;
                return _stormStrikeIndicatorLayer1Texture[_stormStrikeIndicatorLayer1TextureCurrentNumber - 1];
            }
            else
            {
                _stormStrikeIndicatorLayer1TextureCurrentNumber = 1;
                return _stormStrikeIndicatorLayer1Texture[_stormStrikeIndicatorLayer1TextureCurrentNumber - 1];
            }
        }
    }

    /// <summary>
    /// Same cycling as the layer 1 getter, over its own seven frames and its own counter.
    /// </summary>
    public Texture2D StormStrikeIndicatorLayer2Texture
    {
        get
        {
            if (_stormStrikeIndicatorLayer2TextureCurrentNumber >= 0 && _stormStrikeIndicatorLayer2TextureCurrentNumber < _stormStrikeIndicatorLayer2TextureCount)
            {
                ++_stormStrikeIndicatorLayer2TextureCurrentNumber;
                return _stormStrikeIndicatorLayer2Texture[_stormStrikeIndicatorLayer2TextureCurrentNumber - 1];
            }
            else
            {
                _stormStrikeIndicatorLayer2TextureCurrentNumber = 1;
                return _stormStrikeIndicatorLayer2Texture[_stormStrikeIndicatorLayer2TextureCurrentNumber - 1];
            }
        }
    }

    /// <summary>
    /// Cycles through the three hold frames in the order 0, 1, 2, 0, with one counter shared by all
    /// callers.
    /// </summary>
    public Texture2D TipsHoldTexture
    {
        get
        {
            if (_tipsHoldTextureCurrentNumber >= 0 && _tipsHoldTextureCurrentNumber < _tipsHoldTextureCount)
            {
                ++_tipsHoldTextureCurrentNumber;
                return _tipsHoldTexture[_tipsHoldTextureCurrentNumber - 1];
            }
            else
            {
                _tipsHoldTextureCurrentNumber = 1;
                return _tipsHoldTexture[_tipsHoldTextureCurrentNumber - 1];
            }
        }
    }

    /// <summary>
    /// Loaded in the first stage, before the important flag is set.
    /// </summary>
    public Texture2D TipsMasterTexture { get; private set; }

    /// <summary>
    /// Cycles through the three slide frames in the same way as the hold getter.
    /// </summary>
    public Texture2D TipsSlideTexture
    {
        get
        {
            if (_tipsSlideTextureCurrentNumber >= 0 && _tipsSlideTextureCurrentNumber < _tipsSlideTextureCount)
            {
                ++_tipsSlideTextureCurrentNumber;
                return _tipsSlideTexture[_tipsSlideTextureCurrentNumber - 1];
            }
            else
            {
                _tipsSlideTextureCurrentNumber = 1;
                return _tipsSlideTexture[_tipsSlideTextureCurrentNumber - 1];
            }
        }
    }

    /// <summary>
    /// There are only two frames, so successive reads alternate between index 0 and index 1.
    /// </summary>
    public Texture2D TipsTap1Texture
    {
        get
        {
            if (_tipsTap1TextureCurrentNumber >= 0 && _tipsTap1TextureCurrentNumber < _tipsTap1TextureCount)
            {
                ++_tipsTap1TextureCurrentNumber;
                return _tipsTap1Texture[_tipsTap1TextureCurrentNumber - 1];
            }
            else
            {
                _tipsTap1TextureCurrentNumber = 1;
                return _tipsTap1Texture[_tipsTap1TextureCurrentNumber - 1];
            }
        }
    }

    /// <summary>
    /// Cycles through three frames with its own counter, separate from TipsTap1Texture.
    /// </summary>
    public Texture2D TipsTap2Texture
    {
        get
        {
            if (_tipsTap2TextureCurrentNumber >= 0 && _tipsTap2TextureCurrentNumber < _tipsTap2TextureCount)
            {
                ++_tipsTap2TextureCurrentNumber;
                return _tipsTap2Texture[_tipsTap2TextureCurrentNumber - 1];
            }
            else
            {
                _tipsTap2TextureCurrentNumber = 1;
                return _tipsTap2Texture[_tipsTap2TextureCurrentNumber - 1];
            }
        }
    }
    #endregion

    /// <summary>
    /// Takes a one-based frame number from 1 to 21. Index 1 returns the texture loaded from
    /// stormstrike_indikator1.
    /// </summary>
    public Texture2D GetStormStrikeIndicatorTextureAtIndex(int index)
    {
        return _stormStrikeIndicatorTexture[index - 1];
    }

    public Texture2D GetFanRedTextureAtIndex(int index)
    {
        return _fanRedTexture[index - 1];
    }

    /// <summary>
    /// Takes the frame number itself, from 16 to 33. For 20 it returns array slot 4, and numbers
    /// below 16 or above 33 fall outside the array.
    /// </summary>
    public Texture2D GetFanWhiteTextureAtIndex(int index)
    {
        return _fanWhiteTexture[index - _fanWhiteTextureStartIndex];
    }

    #region IManager implementation
    /// <summary>
    /// Turns true after the first stage, before the background arrays finish loading.
    /// </summary>
    public bool IsImportantLoaded()
    {
        return _isImportantLoaded;
    }

    public bool IsLoaded()
    {
        return _isLoaded;
    }
    #endregion

    #region Unity Flow
    private void Awake()
    {
        // A duplicate from a reloaded scene destroys its own object, but the arrays below are
        // still allocated on it and its Start still runs on that frame, where it stops.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;

            DontDestroyOnLoad(this.gameObject);
        }

        // Arrays are sized here from the counts so that the coroutine can fill them by index.
        _stormStrikeIndicatorTexture = new Texture2D[_stormStrikeIndicatorTextureCount];
        _stormStrikeIndicatorLayer1Texture = new Texture2D[_stormStrikeIndicatorLayer1TextureCount];
        _stormStrikeIndicatorLayer2Texture = new Texture2D[_stormStrikeIndicatorLayer2TextureCount];
        _tipsHoldTexture = new Texture2D[_tipsHoldTextureCount];
        _tipsSlideTexture = new Texture2D[_tipsSlideTextureCount];
        _tipsTap1Texture = new Texture2D[_tipsTap1TextureCount];
        _tipsTap2Texture = new Texture2D[_tipsTap2TextureCount];
        _fanRedTexture = new Texture2D[_fanRedTextureCount];
        // The white fan array length is 33 - 16 + 1 = 18.
        _fanWhiteTexture = new Texture2D[_fanWhiteTextureEndIndex - _fanWhiteTextureStartIndex + 1];
    }
	private void Start()
    {
        // Skipping the load keeps a duplicate from registering with LevelManager, where a
        // destroyed copy could stay listed and hold back scene activation.
        if (Instance != this) return;
        StartCoroutine(LoadGUITexture());
	}
    #endregion

    #region Private methods 
    private IEnumerator LoadGUITexture()
    {
        // Registering first makes LevelManager's CheckManagers wait, and so keeps the next scene
        // from activating, until the first stage below finishes.
        LevelManager.Instance.AddManagerToObserve(this);

        // Inclusive bound: the last frame number, 33.
        for (int i = _fanWhiteTextureStartIndex; i <= _fanWhiteTextureEndIndex; ++i)
        {
            // File names are the frame numbers 16 to 33, stored from slot 0 upward.
            _fanWhiteTexture[i - _fanWhiteTextureStartIndex] = Resources.Load("gameplay/Fan/White/" + i) as Texture2D;

            // Waiting for the end of the frame after each load spreads the loads out, so a stage
            // of n textures takes at least n frames.
            yield return new WaitForEndOfFrame();
        }
                
        TipsMasterTexture = Resources.Load("gameplay/Tips/master") as Texture2D;
        yield return new WaitForEndOfFrame();

        _isImportantLoaded = true;

        // Unregistering here lets scene activation proceed while the rest keep loading. Code that
        // needs those arrays must check IsLoaded.
        LevelManager.Instance.RemoveManagerFromObserving(this);
                        
        for (int i = 0; i < _stormStrikeIndicatorTextureCount; ++i)
        {
            // Paths append i + 1, so slot 0 holds file 1.
            _stormStrikeIndicatorTexture[i] = Resources.Load("gameplay/stormstrike_circle/stormstrike_indikator" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < _fanRedTextureCount; ++i)
        {
            _fanRedTexture[i] = Resources.Load("gameplay/Fan/Red/" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }
        
        for (int i = 0; i < _tipsHoldTextureCount; ++i)
        {
            // The literal 0 pads the suffix, giving Hold_01 to Hold_03.
            _tipsHoldTexture[i] = Resources.Load("gameplay/Tips/Hold_0" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < _tipsSlideTextureCount; ++i)
        {
            _tipsSlideTexture[i] = Resources.Load("gameplay/Tips/slide_0" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < _tipsTap1TextureCount; ++i)
        {
            _tipsTap1Texture[i] = Resources.Load("gameplay/Tips/TAP_0" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < _tipsTap2TextureCount; ++i)
        {
            _tipsTap2Texture[i] = Resources.Load("gameplay/Tips/Tap_02_0" + (i + 1)) as Texture2D;

            yield return new WaitForEndOfFrame();
        }

        // Set only after the last array is filled, and nothing resets it.
        _isLoaded = true;
    }
    #endregion
}
