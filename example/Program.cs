// Example: one level of the engine stand-in built in code from the framework components (a camera
// with ResolutionAdjuster and FrameworkUtilitiesManager, a ButtonComponent, a ToggleButtonComponent,
// a SliderButton, a GUIMessageBox), fed pointer events; a listener on EventManager prints what they
// report. Development size = screen size (800 x 480): a sprite at (x, y) from the centre sits at
// screen pixel (400 + x, 240 + y).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	static SliderButton s_volume;

	public static int Main()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "framework-example-prefs.txt");
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Engine.Log = TextWriter.Null;
		Engine.RegisterLevel(0, "Example", Build);
		Engine.Boot(0);
		Engine.Frame();
		EventManager._instance._buttonSelect += go => Console.WriteLine("  select " + go.name);
		EventManager._instance._buttonClick += Clicked;

		Tap("the Play button", 400, 340);
		Tap("Yes in the message box", 240, 260);
		Tap("the music toggle", 200, 220);
		Tap("the volume track at three quarters", 496, 144);
		Console.WriteLine("drag the volume knob past the end of its track");
		Pointer(EventType.MouseDown, 496, 144);
		Pointer(EventType.MouseDrag, 700, 144);
		Pointer(EventType.MouseUp, 700, 144);

		Console.WriteLine("saved: MusicOn = " + PlayerPrefs.GetInt("MusicOn") + ", MusicVolume = " + Number(PlayerPrefs.GetFloat("MusicVolume")));
		Console.WriteLine("exceptions: " + Engine.Exceptions.Count);
		return Engine.Exceptions.Count == 0 ? 0 : 1;
	}

	static void Build()
	{
		GameObject cam = new GameObject("Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		ResolutionAdjuster adjuster = cam.AddComponent<ResolutionAdjuster>();
		adjuster._developmentWidth = adjuster._GUIDevelopmentWidth = 800;
		adjuster._developmentHeight = adjuster._GUIDevelopmentHeight = 480;
		cam.AddComponent<FrameworkUtilitiesManager>();

		Sprite<ButtonComponent>("Play", 0, 100, 160, 60, "shopscreen/shop_new/buy_button")._downStateTexture = "shopscreen/shop_new/buy_button_pushed";
		ToggleButtonComponent music = Sprite<ToggleButtonComponent>("Music", -200, -20, 60, 60, "options/settings_checkbox_off");
		music._selectedTexture = "options/settings_checkbox_on";
		music.PlayerPrefKeyName = "MusicOn";

		// The slider: a knob between the children startPoint and endPoint of its parent (world x -4 to 4).
		Transform slider = new GameObject("Slider").transform;
		foreach (string end in new[] { "startPoint", "endPoint" })
		{
			Transform point = new GameObject(end).transform;
			point.parent = slider;
			point.localPosition = new Vector3(end == "startPoint" ? -4 : 4, -2, 0);
		}
		s_volume = Sprite<SliderButton>("Volume", 0, -96, 40, 40, "shopscreen/shop_new/buy_button");
		s_volume.transform.parent = slider;
		s_volume.PlayerPrefKeyName = "MusicVolume";

		GUIMessageBox box = new GameObject("GUIMessageBox").AddComponent<GUIMessageBox>();
		box._marign = new Vector2(0.1f, 0.1f);
		box._buttonSize = new Vector2(0.25f, 0.1f);
	}

	static T Sprite<T>(string name, float x, float y, float width, float height, string texture) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Renderer>();
		go.AddComponent<TextureComponent>()._texture = texture;
		return go.AddComponent<T>();
	}

	/// <summary>What the listener on EventManager hears: the object, and what its click means here.</summary>
	static void Clicked(GameObject go)
	{
		string report = "  click " + go.name;
		if (go.name == "Play")
		{
			GUIMessageBox._instance.ShowMessageBoxWithTwoButton("Start the game?", "yes", "Yes", "no", "No", "Play");
			report += ": message box shown";
		}
		else if (go.name == "Music")
			report += ": MusicOn = " + PlayerPrefs.GetInt("MusicOn");
		else if (go.name == "Volume")
			report += ": value " + Number(s_volume._value);
		Console.WriteLine(report);
	}

	static void Tap(string what, float x, float y)
	{
		Console.WriteLine("tap " + what + " at (" + x + ", " + y + ")");
		Pointer(EventType.MouseDown, x, y);
		Pointer(EventType.MouseUp, x, y);
	}

	static void Pointer(EventType type, float x, float y)
	{
		Input.Queue(type, x, y);
		Engine.Frame();
	}

	static string Number(float value)
	{
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
