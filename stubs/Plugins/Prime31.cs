// Stand-in for the Prime31 social and analytics plugins (Facebook, TwitterAndroid, FlurryAndroid,
// Utils): nothing leaves the machine; posts and events are logged, and the calls answer as the
// plugin would once the user has logged in.
using System;
using UnityEngine;

namespace Prime31
{
	public class Facebook
	{
		public static Facebook instance = new Facebook();

		/// <summary>Logs the post and calls back with no error.</summary>
		public void postMessage(string message, Action<string, object> completionHandler)
		{
			Debug.Log("Facebook post: " + message);
			if (completionHandler != null) completionHandler(null, "posted: " + message);
		}
	}

	public static class TwitterAndroid
	{
		static bool s_loggedIn;

		/// <summary>The login dialog logs the user in.</summary>
		public static void showLoginDialog()
		{
			Debug.Log("Twitter login dialog");
			s_loggedIn = true;
		}

		public static bool isLoggedIn()
		{
			return s_loggedIn;
		}

		public static void postUpdate(string status)
		{
			Debug.Log("Twitter update: " + status);
		}
	}

	public static class FlurryAndroid
	{
		public static void logEvent(string eventName)
		{
			Debug.Log("Flurry event: " + eventName);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj);
		}
	}
}
