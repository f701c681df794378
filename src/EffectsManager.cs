using UnityEngine;

/// <summary>
/// Keeps music, sound and vibration settings in PlayerPrefs under the keys "music", "sound" and
/// "vibration", stored as 1 for on and 0 for off, and pushes them to its own audio sources.
/// </summary>
public class EffectsManager : MonoBehaviour
{
    #region Private vars

    private int _numberMusicSource;
    private int _numberSoundsSource;
    private bool _isMusicEnabled = true;
    private bool _isSoundEnabled = true;
    private bool _isVibrationEnabled = true;

    #endregion
    #region Properties

    /// <summary>
    /// Holds all the audio clips, that the game uses.
    /// </summary>
    public AudioClips AudioClips { get; private set; }

    /// <summary>
    /// Holds all music sounds sources.
    /// </summary>
    [HideInInspector]
    public CustomAudioSource[] MusicSource { get; private set; }

    /// <summary>
    /// Holds all sounds sources.
    /// </summary>
    [HideInInspector]
    public CustomAudioSource[] SoundsSource { get; private set; }

    /// <summary>
    /// Gets or sets whether music of the video game is enable or not.
    /// </summary>
    [HideInInspector]
    public bool IsMusicEnabled
    {
        get
        {
            return _isMusicEnabled;
        }
        set
        {
            // Writes through to PlayerPrefs on every set, so loading the value in Start also
            // writes it back.
            if (value)
            {
                PlayerPrefs.SetInt("music", 1);
            }
            else
            {
                PlayerPrefs.SetInt("music", 0);
            }

            _isMusicEnabled = value;

            // Loops up to the stored count, not MusicSource.Length, so the count and array size
            // set in Awake must stay equal.
            for (int i = 0; i < _numberMusicSource; i++)
            {
                MusicSource[i].IsEnabled = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets whether sound of the video game is enable or not.
    /// </summary>
    [HideInInspector]
    public bool IsSoundEnabled
    {
        get
        {
            return _isSoundEnabled;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("sound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("sound", 0);
            }

            _isSoundEnabled = value;

            for (int i = 0; i < _numberSoundsSource; i++)
            {
                SoundsSource[i].IsEnabled = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets whether vibration of the video game is enable or not.
    /// </summary>
    [HideInInspector]
    public bool IsVibrationEnabled
    {
        get
        {
            return _isVibrationEnabled;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("vibration", 1);
            }
            else
            {
                PlayerPrefs.SetInt("vibration", 0);
            }

            _isVibrationEnabled = value;
        }
    }

    /// <summary>
    /// Holds a static reference to the only EffectsManager instance.
    /// </summary>
    public static EffectsManager Instance { get; private set; }

    #endregion
    #region MonoMethods

    private void Awake()
    {
        // A duplicate destroys its game object but still runs the rest of Awake, adding audio
        // sources and an AudioClips component that go away with it.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        // One music source and two sound sources; the setters and Mute loop over these counts.
        _numberMusicSource = 1;
        _numberSoundsSource = 2;
        MusicSource = new CustomAudioSource[_numberMusicSource];
        SoundsSource = new CustomAudioSource[_numberSoundsSource];
        // Adding AudioClips here starts its clip-loading coroutine on this persistent object.
        AudioClips = gameObject.AddComponent<AudioClips>();

        for (int i = 0; i < _numberMusicSource; i++)
        {
            MusicSource[i] = new CustomAudioSource(gameObject);
        }

        for (int i = 0; i < _numberSoundsSource; i++)
        {
            SoundsSource[i] = new CustomAudioSource(gameObject);
        }
    }

    /// <summary>
    /// Runs after Awake, so the sources exist before the setters below touch them.
    /// </summary>
    private void Start()
    {
        QualitySettings.vSyncCount = 0;
        // A key never saved reads as 1, so music, sound and vibration all start on at the first
        // launch.
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            IsMusicEnabled = true;
        }
        else
        {
            IsMusicEnabled = false;
        }

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            IsSoundEnabled = true;
        }
        else
        {
            IsSoundEnabled = false;
        }

        if (PlayerPrefs.GetInt("vibration", 1) == 1)
        {
            IsVibrationEnabled = true;
        }
        else
        {
            IsVibrationEnabled = false;
        }
    }

    #endregion
    #region Public Methods

    /// <summary>
    /// Mutes or unMutes the audio clips.
    /// </summary>
    /// <param name="value">Boolean value that indicated whether mute the audio clips or unmute it.</param>
    public void Mute(bool value)
    {
        // Reads PlayerPrefs rather than the fields, so a disabled group is neither muted nor
        // unmuted.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            for (int i = 0; i < _numberMusicSource; i++)
            {
                MusicSource[i].Mute(value);
            }
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            for (int i = 0; i < _numberSoundsSource; i++)
            {
                SoundsSource[i].Mute(value);
            }
        }
    }

    /// <summary>
    /// Vibrates the phone.
    /// </summary>
    public void Vibrate()
    {
        if (_isVibrationEnabled)
        {
            Handheld.Vibrate();
        }
    }

    #endregion
}
