using UnityEngine;

/// <summary>
/// Wraps one AudioSource with an enabled flag that stops playback when cleared and blocks new Play
/// calls while it is false.
/// </summary>
public class CustomAudioSource
{
    #region Private vars

    private AudioSource _audioSource;
    private bool _isEnabled = true;

    #endregion
    #region Constructor

    /// <summary>
    /// Puts an audioSource component into a game object.
    /// </summary>
    /// <param name="gameObject">GameObjecT taht needs an audio source.</param>
    public CustomAudioSource(GameObject gameObject)
    {
        // Each instance adds a new AudioSource, so several wrappers on one object each get a
        // separate source.
        _audioSource = gameObject.AddComponent<AudioSource>();
    }

    #endregion
    #region Methods

    /// <summary>
    /// Mutes or unMutes the audio clipes.
    /// </summary>
    /// <param name="value">Boolean value that indicates whether mute or unmute the audio clips.</param>
    public void Mute(bool value)
    {
        _audioSource.mute = value;
    }

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets that indicated if any audio clips that is played through the audioSource.
    /// </summary>
    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        set
        {
            _isEnabled = value;

            // Turning on does not resume playback; the caller has to call Play again.
            if (!value)
            {
                _audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Plays a specific audio clip.
    /// </summary>
    /// <param name="audioClip">Audio clip to play.</param>
    /// <param name="loop">Boolean that indicates whether the audio clip needs to be loop continuously in playing mode.</param>
    public void Play(AudioClip audioClip, bool loop = false)
    {
        // While disabled the call does nothing; clip and loop settings stay as they were.
        if (IsEnabled)
        {
            _audioSource.clip = audioClip;
            _audioSource.loop = loop;
            _audioSource.Play();
        }
    }

    /// <summary>
    /// Stops the audio source playing.
    /// </summary>
    public void Stop()
    {
        _audioSource.Stop();
    }

    #endregion
}
