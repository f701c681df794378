/*
 * Plays one background track through a single AudioSource on a persistent singleton object. The
 * volume is kept in PlayerPrefs under MusicVolume, and playback is gated by the MusicOn int. The
 * _instance getter creates the object on first use, and Awake adds the AudioSource if it is
 * missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	#region Varibales
	
	public int NumOfTracks;

	private int CurrentTrackNumber;
		
	private List<AudioClip> TrackList;
		
	#endregion
	
	#region Singleton

	/// <summary>
	/// Set on quit so that _instance stops creating new objects during shutdown.
	/// </summary>
	static bool isDestroyed = false;
	static SoundManager m_instance;
	
	public static SoundManager _instance{
		get{
			if(m_instance == null && !isDestroyed){
				m_instance = new GameObject("SoundManager").AddComponent<SoundManager>();
			}
			return m_instance;
		}
		private set{
			m_instance = value;
		}
	}
	
	#endregion
	
	#region Accessors
	
		
	public float	volume {
				get {
					// Stores 1.0 as the default on first read.
					if(!PlayerPrefs.HasKey("MusicVolume"))
					{
						PlayerPrefs.SetFloat("MusicVolume",1.0f);
					}
					return PlayerPrefs.GetFloat("MusicVolume");
			}
			set {
					PlayerPrefs.SetFloat("MusicVolume",value);
			}
	}
			
	#endregion	
	
	#region Base Functions

	void Awake(){
		
		// As in SoundHandler, a duplicate destroys itself and returns.
		if (m_instance == null)
		{
			m_instance = this;
		}
		else
		{
			Destroy (gameObject);
			return;
		}
		
		// audio is the AudioSource attached to this object. A new object from _instance has none,
		// so one is added here.
		if(audio == null)
		{
			m_instance.gameObject.AddComponent<AudioSource>();
		}
		
		
		DontDestroyOnLoad(m_instance.gameObject);
		name = "SoundManager";
		audio.volume = volume;
	}
	
	void Start () 
	{

	}

	public void ReadVolume()
	{
		volume = PlayerPrefs.GetFloat("MusicVolume", 1.0f);
		audio.volume = volume;
	}

	public void OnOffChanged()
	{
		// Switching music back on is not handled here. The next PlayBG call starts it.
		if(PlayerPrefs.GetInt("MusicOn") == 0)
		{
			audio.Stop();
		}
	}

	#endregion
		
	#region Play BG

	/// <summary>
	/// The clip is always loaded and assigned. When MusicOn is not 1, including a missing key, the
	/// source is paused instead of played.
	/// </summary>
	public void PlayBG(string BGFileName,bool isLoop)
	{
		audio.volume = volume;
		
		audio.clip = Resources.Load(BGFileName) as AudioClip;
		
		audio.loop = isLoop;
		
		if(PlayerPrefs.GetInt("MusicOn") == 1)
		{
			audio.Play();
		}
		else
		{
			audio.Pause();
		}
	}

	
	#endregion

	#region APPLICATION LIFECYCLE

	public void OnApplicationQuit() 
	{
		isDestroyed = true;
		PlayerPrefs.Save();
	}

	#endregion
}
