// The example that does the Unity player's part: it starts the game at level 0 and reads commands,
// one a line, from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using iGUI;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		GameScenes.Start();
		string line;
		// Reading stops at the end of input or once a command such as quit sets
		// Engine.QuitRequested; the player prefs are saved in either case.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped, and any command that Run rejects
			// is echoed back with a leading "? ".
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			if (!Run(words)) Console.WriteLine("? " + line.Trim());
		}
		PlayerPrefs.Save();
		return 0;
	}

	static float Number(string word)
	{
		// The parse uses the invariant culture, so a decimal point is read the same way on any
		// locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Frames run until the input queue is empty, so queued pointer or key events are handled
	/// before the next command is read.
	/// </summary>
	static void Consume()
	{
		while (Input.Pending > 0 && !Engine.QuitRequested) Engine.Frame();
	}

	public static bool Run(string[] words)
	{
		switch (words[0])
		{
			case "frames":
				// The count is cast to int, so "frames 2.7" runs 2 frames.
				Engine.RunFrames((int)Number(words[1]));
				return true;
			case "seconds":
				Engine.RunSeconds(Number(words[1]));
				return true;
			case "click":
				iGUIElement.Click(words[1]);
				return true;
			case "mouse":
				// Any word other than down or up counts as a drag.
				EventType type = words[1] == "down" ? EventType.MouseDown : words[1] == "up" ? EventType.MouseUp : EventType.MouseDrag;
				Input.Queue(type, Number(words[2]), Number(words[3]));
				Consume();
				return true;
			case "tap":
				// The press and the release are both queued before Consume, so one call handles
				// the whole tap.
				Input.Queue(EventType.MouseDown, Number(words[1]), Number(words[2]));
				Input.Queue(EventType.MouseUp, Number(words[1]), Number(words[2]));
				Consume();
				return true;
			case "key":
				// Escape is the only key accepted here; any other key returns false, so the line
				// is echoed.
				if (words[1] != "escape") return false;
				Input.QueueKey(KeyCode.Escape);
				Consume();
				return true;
			case "app":
				if (words[1] != "pause" && words[1] != "resume") return false;
				Engine.ApplicationPause(words[1] == "pause");
				return true;
			case "show":
				Show();
				return true;
			case "prefs":
				foreach (KeyValuePair<string, object> pair in PlayerPrefs.All)
					Console.WriteLine("prefs " + pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
				return true;
			case "quit":
				Engine.QuitRequested = true;
				return true;
		}
		return false;
	}

	/// <summary>The screen, in words: the level and every enabled iGUI element with what it shows.</summary>
	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel + " (time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ")");
		foreach (GameObject go in Engine.Objects)
		{
			iGUIElement element = go.GetComponent<iGUIElement>();
			// An object is left out if it has no iGUIElement, if its element is disabled, or if it
			// is inactive in the hierarchy.
			if (element == null || !element.enabled || !go.activeInHierarchy) continue;
			Console.WriteLine("  " + go.name + " [" + element.GetType().Name + (element.passive ? ", passive" : "") + "] " + element.Shows);
		}
	}
}
