/*
 * Plays sound effects through a pool of AudioSource components on one persistent object. The
 * volume is kept in PlayerPrefs under SFXVolume, and playback is gated by the SoundOn int. The
 * lazily created singleton instantiates a SoundHandler prefab from Resources. Each play call loads
 * its clip from Resources into the first idle source.
 */
using System;
using UnityEngine;



public class SoundHandler : MonoBehaviour
{

	#region Variables
	/// <summary>
	/// Filled in Awake from the AudioSources on this object. The pool size caps how many effects
	/// can sound at once.
	/// </summary>
	AudioSource[] audioSources;		
	
	public float audioVolume;
	public float volumeRatio;
	
	#endregion
	
	#region Singleton

	/// <summary>
	/// Set on quit, so late calls to _instance return null instead of spawning a new object during
	/// shutdown.
	/// </summary>
	static bool isDestroyed;
	static SoundHandler m_instance = null;
	
	
	public static SoundHandler _instance{
		get{
			if(m_instance == null && !isDestroyed)
			{
				// Adding the component runs its Awake, which registers it as m_instance and marks
				// its object to survive scene loads.
				m_instance = (Instantiate(Resources.Load("SoundHandler")) as GameObject).AddComponent<SoundHandler>(); 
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
			// Stores the default of 1.0 on first read, so later reads find the key.
			if(!PlayerPrefs.HasKey("SFXVolume"))
			{
				PlayerPrefs.SetFloat("SFXVolume",1.0f);
			}
			return PlayerPrefs.GetFloat("SFXVolume");
			}
			set {
				audioVolume = value;
				PlayerPrefs.SetFloat("SFXVolume",value);
			}
	}
	
	#endregion
	
	#region Base Functions

	
	void Awake(){
            // A second SoundHandler destroys its own object and returns, which leaves the first
            // one in place.
            if (m_instance == null) {
                m_instance = this;
            } else {
                Destroy(gameObject);
                return;
            }
			gameObject.name = "SoundHandler";
			DontDestroyOnLoad(m_instance.gameObject);
			audioSources = GetComponents<AudioSource>();
	}


	#endregion
	
	
	#region API methods

	public void ReadVolume()
	{
		// Applies the stored volume to every source, including sources that are already playing.
		volume = PlayerPrefs.GetFloat("SFXVolume", 1.0f);
		audioVolume = volume;
		foreach(AudioSource a in audioSources)
		{
			a.volume = audioVolume;
		}
	}

	public void OnOffChanged()
	{
		// Only switching sound off takes effect here. Switching it on again affects later play
		// calls only.
		if(PlayerPrefs.GetInt("SoundOn") == 0)
		{
			foreach(AudioSource a in audioSources)
			{
				a.Stop();
			}
		}
	}

	public void Play(string SoundFileName,bool isLoop = false)
	{
		print(PlayerPrefs.GetInt("SoundOn") + "    " + SoundFileName);
		
		// SoundOn must be exactly 1. A missing key reads as 0 and keeps all effects silent.
		if(PlayerPrefs.GetInt("SoundOn") == 1)
		{												
			audioVolume = volume;
			
			// The first idle source gets the clip. If every source is busy, the sound is dropped.
			foreach(AudioSource a in audioSources)
			{
				if(a.isPlaying)
				{
					continue;
				}
				
				a.clip = Resources.Load(SoundFileName) as AudioClip;
				a.loop = isLoop;
				a.volume = audioVolume;
				
				a.Play();
				
				break;
			}
		}
	}
	
	/// <summary>
	/// The volumeRatio parameter hides the public field of the same name, so this call leaves the
	/// field unchanged.
	/// </summary>
	public void Play(string SoundFileName,float volumeRatio,bool isLoop = false)
	{
		if(PlayerPrefs.GetInt("SoundOn") == 1)
		{												
			audioVolume = volume;
			
			foreach(AudioSource a in audioSources)
			{
				if(a.isPlaying)
				{
					continue;
				}
				
				a.clip = Resources.Load(SoundFileName) as AudioClip;
				a.loop = isLoop;
				a.volume = audioVolume * volumeRatio;
				
				a.Play();
				
				break;
			}
		}
	}

	public void PlayOneInstance(string SoundFileName,float volumeRatio,bool isLoop = false)
	{
		if(PlayerPrefs.GetInt("SoundOn") == 1)
		{												
			audioVolume = volume;
			
			// Only the last path segment is compared with clip names, so a path a/b/click matches
			// a clip named click.
			string[] pathParts = SoundFileName.Split ("/".ToCharArray());

			foreach(AudioSource a in audioSources)
			{
                // If that clip is already playing on any source, the method returns without
                // starting another copy.
                if (a.clip != null && pathParts[pathParts.Length - 1] == a.clip.name && a.isPlaying)
				{
					return;
				}
			}

			foreach (AudioSource a in audioSources)
			{
				if (a.isPlaying)
				{
					continue;
				}
				
				a.clip = Resources.Load(SoundFileName) as AudioClip;
				a.loop = isLoop;
				a.volume = audioVolume * volumeRatio;
				
				a.Play();
				
				break;
			}
		}
	}

	
	public void Stop(string _name)
	{
		foreach(AudioSource a in audioSources)
		{
			// Matches by clip name and stops every playing copy.
			if(a.isPlaying && a.clip.name.Equals(_name))
			{
				a.Stop();
			}
		}
	}
	
	public void StopAll()
	{
		foreach(AudioSource a in audioSources)
		{
			if(a.isPlaying)
			{
				a.Stop();
			}
		}
	}

	void OnApplicationQuit()
	{
		isDestroyed = true;
		PlayerPrefs.Save();
	}
	#endregion
}
