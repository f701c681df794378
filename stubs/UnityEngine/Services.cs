// Stand-in for the device and its services: AudioSource (keeps its state, plays nothing), Handheld,
// Network, Social (Game Center sign-in: never signed in) and the Android bridge, which is the phone's
// activity with its billing SDK (always answers unpaid) and analytics.
using System;

namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		float _startedAt;
		bool _playing;

		public AudioClip clip;

		public bool loop;

		public float volume = 1f;

		public bool mute;

		/// <summary>A looping source plays until stopped; any other for its clip's length.</summary>
		public bool isPlaying
		{
			get { return _playing && (loop || clip == null || Time.realtimeSinceStartup - _startedAt < clip.length); }
		}

		public void Play()
		{
			_playing = true;
			_startedAt = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			_playing = false;
		}

		public void Pause()
		{
			_playing = false;
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Debug.Log("Handheld.Vibrate");
		}
	}

	public static class Network
	{
		public static void Disconnect() { }
	}

	public class AndroidJavaObject
	{
		static AndroidJavaObject s_activity;

		protected readonly string m_ClassName;

		public AndroidJavaObject(string className)
		{
			m_ClassName = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)(s_activity ?? (s_activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity")));
			return default(T);
		}

		/// <summary>
		/// Billing calls (order_n, order_time, query, unsubscribe: pay code, then the name of the
		/// object to answer) answer on that object at the next frame, as UnitySendMessage does.
		/// Analytics calls are logged.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject.Call(" + methodName + ", " + string.Join(", ", args) + ")");
			switch (methodName)
			{
				case "order_n":
				case "order_time":
				case "query":
				case "unsubscribe":
					Engine.SendMessageLater((string)args[1], "OnOrderFailed", (string)args[0]);
					break;
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}

	public static class Social
	{
		static readonly SocialPlatforms.ILocalUser s_user = new LocalUser();

		class LocalUser : SocialPlatforms.ILocalUser
		{
			public string id { get { return "0"; } }

			public string userName { get { return "Player"; } }

			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social: sign-in is not available");
				callback(false);
			}
		}

		public static SocialPlatforms.ILocalUser localUser { get { return s_user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social.ReportScore(" + score + ", " + board + "): not signed in");
			callback(false);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social.ShowLeaderboardUI");
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }

		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}
