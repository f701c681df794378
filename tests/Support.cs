using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine with its own empty PlayerPrefs file; the log is kept for the test to read.</summary>
static class Fresh
{
	public static StringWriter Log;

	public static void Engine()
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Log = new StringWriter();
		UnityEngine.Engine.Log = Log;
		UnityEngine.Engine.Reset();
	}

	public static T Component<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
}
