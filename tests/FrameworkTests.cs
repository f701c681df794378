/*
 * Tests the framework's input components, animation, transitions, fading, sound, scoring service
 * and loaders in small levels built in code. Level registers level 0, adds the main camera with
 * its resolution and utility components, calls the test's build delegate, then boots the level and
 * runs one frame. Sprite places an object in screen pixels from the centre with a texture. Pointer
 * and Tap then feed one input event per frame. The constructor hooks EventManager so that every
 * select, click, drag and drop lands in events, and many tests compare that whole list, order
 * included. Service tests reach singletons such as SoundHandler._instance and check their
 * PlayerPrefs, audio sources and survival across level loads.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The framework components and services in levels built in code. Development size
/// = screen size (800 x 480), so a sprite at (x, y) from the centre sits at screen pixel
/// (400 + x, 240 + y).
/// </summary>
public class FrameworkTests
{
	/// <summary>
	/// Filled by the EventManager handlers hooked in the constructor, each entry the event's kind
	/// then the object's name; because tests compare the full list, a missing or repeated event
	/// fails them.
	/// </summary>
	readonly List<string> events = new List<string>();

	public FrameworkTests()
	{
		Fresh.Engine();
		// isPaused is static, so it outlives the test that sets it true and is reset here before
		// every test.
		FrameworkUtilitiesManager.isPaused = false;
		EventManager._instance._buttonSelect += go => events.Add("select " + go.name);
		EventManager._instance._buttonClick += go => events.Add("click " + go.name);
		EventManager._instance._dragStart += go => events.Add("drag " + go.name);
		EventManager._instance._dragEnd += go => events.Add("drop " + go.name);
	}

	/// <summary>Level 0: the main camera with ResolutionAdjuster and FrameworkUtilitiesManager, then the rest.</summary>
	static void Level(Action build)
	{
		// Setting both the development and the GUI sizes to 800 x 480, the screen size, keeps
		// pixel positions one to one with the screen; the camera's components are added before the
		// test's own objects are built.
		Engine.RegisterLevel(0, "Framework", delegate
		{
			GameObject cam = new GameObject("Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>();
			ResolutionAdjuster adjuster = cam.AddComponent<ResolutionAdjuster>();
			adjuster._developmentWidth = adjuster._GUIDevelopmentWidth = 800;
			adjuster._developmentHeight = adjuster._GUIDevelopmentHeight = 480;
			cam.AddComponent<FrameworkUtilitiesManager>();
			build();
		});
		// Booting is followed by one frame, so the level's components have had a first update
		// before any input is queued.
		Engine.Boot(0);
		Engine.RunFrames(1);
	}

	static T Sprite<T>(string name, float x, float y, float width, float height, string texture) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Renderer>();
		go.AddComponent<TextureComponent>()._texture = texture;
		// When the TextureComponent just added is already a T, as with Sprite<TextureComponent>,
		// it is returned instead of adding a second component.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static void Pointer(EventType type, float x, float y)
	{
		// Exactly one frame runs per event, so a press, a drag and a release are each handled in
		// their own frame.
		Input.Queue(type, x, y);
		Engine.Frame();
	}

	static void Tap(float x, float y)
	{
		Pointer(EventType.MouseDown, x, y);
		Pointer(EventType.MouseUp, x, y);
	}

	static string Shown(Component c)
	{
		// This yields the last part of the texture path; "shopscreen/shop_new/buy_button_pushed"
		// reads back as "buy_button_pushed".
		return c.renderer.material.mainTexture.name;
	}

	[Fact]
	public void ButtonReportsSelectClickAndDragAndShowsItsDownTexture()
	{
		ButtonComponent play = null, drag = null;
		Level(delegate
		{
			play = Sprite<ButtonComponent>("Play", 0, 0, 100, 50, "shopscreen/shop_new/buy_button");
			play._downStateTexture = "shopscreen/shop_new/buy_button_pushed";
			drag = Sprite<ButtonComponent>("Drag", -200, 0, 100, 50, "shopscreen/shop_new/buy_button");
			drag.isDragable = true;
			drag._downStateTexture = string.Empty;
			Sprite<ButtonComponent>("Alpha", 200, 0, 100, 50, "shopscreen/shop_new/buy_button").neglectAlpaPixels = true;
		});
		// Play is 100 x 50 at the centre, so it covers screen x 350 to 450 and y 215 to 265, and
		// (420, 250) falls inside it.
		Pointer(EventType.MouseDown, 420, 250);
		Assert.Equal("buy_button_pushed", Shown(play));
		Pointer(EventType.MouseUp, 420, 250);
		Assert.Equal("buy_button", Shown(play));
		// Sliding off cancels the click; the blank placeholder's clear pixels refuse the alpha-tested press.
		Pointer(EventType.MouseDown, 400, 240);
		Pointer(EventType.MouseDrag, 400, 400);
		Pointer(EventType.MouseUp, 400, 400);
		Tap(600, 240);
		Pointer(EventType.MouseDown, 200, 240);
		Pointer(EventType.MouseDrag, 230, 240);
		Pointer(EventType.MouseDrag, 300, 300);
		Pointer(EventType.MouseUp, 300, 300);
		// Expected: one full click on Play; a second press on Play that slides off, so select but
		// no click; nothing from the alpha-tested button; and on Drag, a select, a drag start once
		// the pointer moves, and a drop with no click.
		Assert.Equal(new[] { "select Play", "click Play", "select Play", "select Drag", "drag Drag", "drop Drag" }, events);
		// After the drop, the dragged button is expected to report this point as inside it.
		Assert.True(drag.Contains(new Vector2(0.375f, 0.625f)));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ToggleFlipsOnReleaseAfterAPressInsideAndStoresOneOrZero()
	{
		PlayerPrefs.SetInt("MusicOn", 1);
		PlayerPrefs.SetInt("SoundOn", 1);
		ToggleButtonComponent toggle = null, sound = null;
		Level(delegate
		{
			toggle = Sprite<ToggleButtonComponent>("Music", 0, 0, 100, 50, "options/settings_checkbox_off");
			toggle._selectedTexture = "options/settings_checkbox_on";
			toggle.PlayerPrefKeyName = "MusicOn";
			sound = Sprite<ToggleButtonComponent>("Sound", 0, -150, 100, 50, "options/settings_checkbox_off");
			sound._selectedTexture = "options/settings_checkbox_on";
			sound.PlayerPrefKeyName = "SoundOn";
			sound._value = true;
		});
		// MusicOn was saved as 1, so the toggle opens showing its selected texture.
		Assert.Equal("settings_checkbox_on", Shown(toggle));
		// A tap outside does nothing. A press inside followed by a release far outside still flips
		// the toggle, saving 0, so only where the press lands decides.
		Tap(100, 100);
		Pointer(EventType.MouseDown, 400, 240);
		Pointer(EventType.MouseUp, 700, 400);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal("settings_checkbox_off", Shown(toggle));
		Tap(420, 250);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal("settings_checkbox_on", Shown(toggle));
		Assert.Equal(new[] { "select Music", "click Music", "select Music", "click Music" }, events);
		// A toggle at its default shows its own texture when it comes back, whatever the default.
		Assert.Equal("settings_checkbox_off", Shown(sound));
		// Switching the object off and on again runs the toggle through being enabled once more,
		// and its texture stays the same.
		sound.gameObject.SetActive(false);
		sound.gameObject.SetActive(true);
		Assert.Equal("settings_checkbox_off", Shown(sound));
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>A knob at world x on a track from x -4 to 4 at world y (48 screen pixels a unit).</summary>
	static SliderButton Knob(string name, float x, float y)
	{
		// The two end points sit at local x -4 and 4, 8 units apart, and the knob's share of that
		// distance is its value.
		Transform slider = new GameObject("Slider").transform;
		foreach (string end in new[] { "startPoint", "endPoint" })
		{
			Transform point = new GameObject(end).transform;
			point.parent = slider;
			point.localPosition = new Vector3(end == "startPoint" ? -4 : 4, y, 0);
		}
		// Positions are given in pixels, so x * 48 places the knob at world x; 800 px over 48 px a
		// unit gives the 50/3-unit width used elsewhere.
		SliderButton knob = Sprite<SliderButton>(name, x * 48, y * 48, 40, 40, "shopscreen/shop_new/buy_button");
		knob.transform.parent = slider;
		return knob;
	}

	/// <summary>The volume track runs from world x -4 to 4 at y -2: screen x 208 to 592 at y 144.</summary>
	[Fact]
	public void SliderValueIsTheKnobsShareOfTheTrackSavedOnRelease()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.25f);
		SliderButton knob = null, pan = null;
		Level(delegate
		{
			knob = Knob("Volume", 0, -2);
			knob.PlayerPrefKeyName = "MusicVolume";
			pan = Knob("Pan", 2, 2);
		});
		// The saved 0.25 puts the knob a quarter of the way along: -4 + 0.25 * 8 = -2.
		Assert.Equal(-2f, knob.transform.position.x, 3);
		// With no key, the value is where the knob stands on its track.
		Assert.Equal(0.75f, pan._value, 3);
		// Screen x 496 is (496 - 400) / 48 = 2 world units, so (2 + 4) / 8 = 0.75 is saved on
		// release.
		Tap(496, 144);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicVolume"), 3);
		Pointer(EventType.MouseDown, 300, 144);
		// Dragging past the right end clamps the value at 1 and the knob at x 4; nothing is saved
		// until the release.
		Pointer(EventType.MouseDrag, 700, 144);
		Assert.Equal(1f, knob._value);
		Assert.Equal(4f, knob.transform.position.x, 3);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicVolume"), 3);
		Pointer(EventType.MouseDrag, 100, 144);
		// Past the left end the value clamps to 0, and the release saves it. Each press and each
		// release reports a click, so two press and release pairs give four.
		Pointer(EventType.MouseUp, 100, 144);
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(new[] { "click Volume", "click Volume", "click Volume", "click Volume" }, events);
	}

	[Fact]
	public void GuiButtonDropDownAndMessageBoxReportTheirClicks()
	{
		GUIDropDownBox list = null;
		GUITextBoxComponent name = null, hidden = null;
		Level(delegate
		{
			// A plain GUI button named Options, 100 x 40, at the centre.
			new GameObject("Options").transform.localScale = new Vector3(100, 40, 1);
			GameObject.Find("Options").AddComponent<GUIButtonComponent>();
			// The list sits in a panel 2 world units (96 px) left of the centre, at -300 px in all.
			Transform panel = new GameObject("Panel").transform;
			panel.position = new Vector3(-2, 0, 0);
			list = new GameObject("Language").AddComponent<GUIDropDownBox>();
			list.transform.parent = panel;
			list.transform.localPosition = new Vector3(-204, 100, 0);
			list.transform.localScale = new Vector3(150, 30, 1);
			list.dropDownList = new[] { "English", "Russian" };
			name = new GameObject("Name").AddComponent<GUITextBoxComponent>();
			name._value = "Ninja";
			name._guiSkin = new GUISkin();
			name._guiSkin.textField.font = new Font();
			hidden = new GameObject("Hidden").AddComponent<GUITextBoxComponent>();
			hidden._enabled = false;
			hidden._guiSkin = new GUISkin();
			hidden._guiSkin.textField.font = new Font();
		});
		// Expected from the three taps: the first clicks Options, the second opens the language
		// list, and the third picks its second entry, Russian.
		Tap(450, 220);
		Tap(150, 325);
		Tap(150, 265);
		Assert.Equal("Russian", list._name);
		GUIMessageBox box = GUIMessageBox._instance;
		box._marign = new Vector2(0.1f, 0.1f);
		box._buttonSize = new Vector2(0.25f, 0.1f);
		// The two-button box is laid out by the margin and button size set just before; the tap at
		// (560, 260) is expected to hit the "no" button.
		box.ShowMessageBoxWithTwoButton("Quit?", "yes", "Yes", "no", "No", "Exit");
		Tap(560, 260);
		box.ShowMessageBoxWithOneButton("Saved", "ok", "OK");
		Tap(400, 260);
		// The second tap at the same spot reports nothing, since the one-button box has already
		// closed.
		Tap(400, 260);
		Assert.Equal(new[] { "click Options", "click Language", "click no", "click ok" }, events);
		Assert.Equal("Ninja", name._value);
		// The enabled text box keeps its value and turns its font green; the disabled one does
		// not.
		Assert.Equal(Color.green, name._guiSkin.textField.font.material.color);
		Assert.NotEqual(Color.green, hidden._guiSkin.textField.font.material.color);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SpriteSheetFramesUvsAndAlphaOutsideTheGameScene()
	{
		TextureComponent strip = null, backdrop = null, dummy = null;
		AnimationComponent walk = null;
		// This static is set before the level is built, because the backdrop's texture path
		// depends on it.
		iGUICode_MainMenuScene.backgound = 1;
		Level(delegate
		{
			backdrop = Sprite<TextureComponent>("Backdrop", 0, -100, 100, 100, "bg/backgrounds1/location1/background");
			dummy = Sprite<TextureComponent>("Dummy", 0, 100, 10, 10, "_dummy");
			strip = Sprite<TextureComponent>("Strip", 80, 48, 100, 100, "Enemies/kolobok_01_walk");
			strip.u1 = 0.25f;
			strip.u2 = 0.75f;
			strip.v2 = 0.5f;
			strip.allowColorAnimation = true;
			walk = Sprite<AnimationComponent>("Walk", 0, 0, 100, 100, "Enemies/kolobok_01_walk");
			walk.totalColumns = 4;
			walk.totalRows = 2;
			walk.totalFrames = 8;
		});
		// Start and Update look up the game scene (NinjaController, iGUICode_scene) and stop there.
		Assert.All(Engine.Exceptions, e => Assert.IsType<NullReferenceException>(e));
		// The walk animation is switched off, and the errors it raised are cleared, so the final
		// Assert.Empty covers only the steps after this.
		walk.enabled = false;
		Engine.Exceptions.Clear();
		// 80 px is 80 / 800 * 50/3 ≈ 1.667 world units, and 48 px is 1 unit.
		Assert.Equal(new Vector3(80 / 800f * 50 / 3f, 1, 0).ToString(), strip.transform.position.ToString());
		// The texture scale is the span of u and of v: 0.75 - 0.25 = 0.5, and 0.5 - 0 = 0.5.
		Assert.Equal(new Vector2(0.5f, 0.5f).ToString(), strip.renderer.material.mainTextureScale.ToString());
		Assert.Equal(new Vector2(0.25f, 0.5f).ToString(), strip.renderer.material.mainTextureOffset.ToString());
		// The second background keeps a path already in its folder; a placeholder takes a temporary texture.
		Assert.Equal("background", Shown(backdrop));
		dummy.ChangeTemporaryTexture("options", "settings_checkbox_on");
		Assert.Equal("settings_checkbox_on", Shown(dummy));
		strip.AnimateAlphaTo(1, 0.5f);
		Engine.RunSeconds(0.6f);
		// Half a second to fade to 1 is over after 0.6 s; the range leaves room for a slight
		// overshoot.
		Assert.InRange(strip.renderer.material.GetColor("_TintColor").a, 1f, 1.05f);

		walk.LoadNewAnimation("Enemies/kolobok_02_walk", 2, 4, 8, 0.1f, true);
		Engine.RunSeconds(0.25f);
		// With a 0.1 s delay, frame 1 moves on at 0.1 s and 0.2 s, giving frame 3 at 0.25 s. The
		// offsets fit a sheet of 4 columns and 2 rows: frame 3 (index 2) is column 2, so x 0.5, in
		// the top row, so y 0.5. Frame 6 (index 5) is column 1, so x 0.25, in the bottom row, so y
		// 0.
		Assert.Equal(3, walk.frameNumber);
		Assert.Equal(new Vector2(0.5f, 0.5f).ToString(), walk.renderer.material.mainTextureOffset.ToString());
		walk.SetToFrame(6);
		Assert.Equal(new Vector2(0.25f, 0).ToString(), walk.renderer.material.mainTextureOffset.ToString());

		// Auto-play ends a Stop, and an animation's delay of 0 keeps the component delay.
		walk.Stop();
		walk.LoadNewAnimation("Enemies/kolobok_03_walk", 2, 4, 8, 0.1f, true, new[] { new _Animation("idle", 1, 4), new _Animation("run", 5, 8) });
		Engine.RunSeconds(0.25f);
		Assert.Equal(3, walk.frameNumber);
		// Play(1) picks "run", frames 5 to 8, and one step back is expected to land on 8, its last
		// frame.
		walk.Play(1);
		walk.PrevFrame();
		Assert.Equal(8, walk.frameNumber);
		// A smaller set than the current index starts on its first animation.
		walk.LoadNewAnimation("Enemies/kolobok_04_walk", 2, 4, 8, 0.1f, true, new[] { new _Animation("walk", 1, 8) });
		walk.PlayReverseLoooped(0);
		Engine.RunSeconds(0.85f);
		Assert.Equal(7, walk.frameNumber);

		// A curve loaded with start requested runs, and loading it again starts it from p0.
		Beizer curve = new Beizer();
		curve.LoadNewAnim(Vector2.zero, new Vector2(1, 2), new Vector2(2, 0), 0.1f, true);
		// With a duration of 0.1, all ten updates are expected to report the curve still running.
		for (int i = 0; i < 10; i++) Assert.True(curve.UpdateCurve());
		curve.LoadNewAnim(Vector2.zero, new Vector2(1, 2), new Vector2(2, 0), 1f, true);
		curve.UpdateCurve();
		// After the curve is loaded again, one update leaves pos.x within 0.1 of p0.
		Assert.InRange(curve.pos.x, 0f, 0.1f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FlareCyclesItsSpritesOverTheButtonThenPauses()
	{
		Texture2D[] sprites = { new Texture2D(8, 8), new Texture2D(8, 8) };
		FlareAnimation flare = null;
		Level(delegate
		{
			iGUIButton button = new GameObject("Shop").AddComponent<iGUIButton>();
			button.positionAndSize = new Rect(0.2f, 0.3f, 0.25f, 0.1f);
			button.order = 4;
			flare = new GameObject("Flare").AddComponent<FlareAnimation>();
			flare.ParentButtonForAnimation = button;
			flare.AnimationLabel = new GameObject("FlareLabel").AddComponent<iGUILabel>();
			flare.AnimtionSprites = sprites;
		});
		iGUILabel label = flare.AnimationLabel;
		// The label takes the button's rectangle and sits one order above it (4 + 1 = 5), starting
		// with the first sprite.
		Assert.Equal(new Rect(0.2f, 0.3f, 0.25f, 0.1f).ToString(), label.positionAndSize.ToString());
		Assert.Equal(5, label.order);
		Assert.Same(sprites[0], label.style.normal.background);
		Engine.RunSeconds(0.2f);
		// Within 0.2 s the label's background clears, and about 2.2 s in the first sprite is back.
		Assert.Null(label.style.normal.background);
		Engine.RunSeconds(1.98f);
		Assert.Same(sprites[0], label.style.normal.background);
		flare.IsAnimationEnabled = false;
		// Turning animation off clears the background on the next frame.
		Engine.Frame();
		Assert.Null(label.style.normal.background);
	}

	/// <summary>The grid is a diamond: p1 (400, 100) at the bottom, edges of slope 1 and -1, cells 50 px apart on each axis.</summary>
	[Fact]
	public void PlaceNextToAndTheIsometricCellUnderThePointer()
	{
		PlaceNextToComponent next = null;
		IsometricScene grid = null;
		Level(delegate
		{
			GameObject target = new GameObject("Target");
			target.transform.position = new Vector3(1, 0, 0);
			target.transform.localScale = new Vector3(2, 1, 1);
			target.AddComponent<Renderer>();
			next = new GameObject("Next").AddComponent<PlaceNextToComponent>();
			next.targetObject = target;
			next._spaceInBetween = 80;
			grid = new GameObject("Grid").AddComponent<IsometricScene>();
			grid.mat = new Material("Lines");
			// This cell size puts cells 50 px apart along each screen axis, as the diamond grid's
			// summary states.
			grid.cellSize = 50 * Mathf.Sqrt(2);
			grid.p1 = new Vector2(400, 100);
			grid.p2 = new Vector2(600, 300);
			grid.p4 = new Vector2(200, 300);
		});
		// The expected x is the target's 1, plus its width of 2, plus 80 px in world units (80 /
		// 48 ≈ 1.667), about 4.667.
		Assert.Equal(1 + 2 + 80 / 800f * 50 / 3f, next.transform.position.x, 3);
		// Offset from p1 to the tap is (50, 100). Projected onto the edge toward p2 it is 150/√2 ≈
		// 106 px, 1.5 cells; onto the edge toward p4 it is 50/√2 ≈ 35 px, 0.5 cells. Rounding each
		// down gives the expected cell (1, 0).
		Tap(450, 200);
		Assert.Equal(new Vector2(1, 0).ToString(), grid.CellValue().ToString());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TransitionSlidesEachPriorityGroupOnceThePreviousArrives()
	{
		TextureComponent first = null, second = null, still = null;
		Level(delegate
		{
			first = Sprite<TextureComponent>("First", -5, 0, 1, 1, string.Empty);
			second = Sprite<TextureComponent>("Second", -5, 1, 1, 1, string.Empty);
			// One of the first group already stands on its target.
			still = Sprite<TextureComponent>("Still", 3, 2, 1, 1, string.Empty);
			// Position scaling by resolution is turned off, so the targets are plain world x
			// values.
			first._affectObjectPositionDependingOnResolution = second._affectObjectPositionDependingOnResolution = still._affectObjectPositionDependingOnResolution = false;
			// Objects marked disabled stay hidden until their group's slide begins.
			first._enabled = second._enabled = false;
			new GameObject("Transitions").AddComponent<TransitionManager>().transitionObjectList = new List<TransitionObject>
			{
				new TransitionObject { _targetObject = first.gameObject, _time = 0.5f, _targetValue = 0, _transitionType = TransitionType.X_Axis },
				new TransitionObject { _targetObject = still.gameObject, _time = 0.5f, _targetValue = 3, _transitionType = TransitionType.X_Axis },
				new TransitionObject { _targetObject = second.gameObject, _time = 0.5f, _targetValue = 2, _transitionType = TransitionType.X_Axis, _priority = 1 }
			};
		});
		Engine.RunSeconds(0.3f);
		// First slides from -5 to 0 over 0.5 s, so at 0.3 s it is about -2; the range allows for
		// frame steps.
		Assert.InRange(first.transform.position.x, -3f, -1f);
		// The priority 1 group waits, unmoved and hidden, while the first group slides.
		Assert.Equal(-5f, second.transform.position.x);
		Assert.False(second.renderer.enabled);
		Engine.RunSeconds(0.5f);
		Assert.Equal(0f, first.transform.position.x);
		// Once first arrives, the second group starts even though "still" never moved, and second
		// reaches 2 by 1.3 s.
		Assert.True(second.renderer.enabled);
		Assert.InRange(second.transform.position.x, -4f, 1f);
		Engine.RunSeconds(0.5f);
		Assert.Equal(2f, second.transform.position.x);
	}

	[Fact]
	public void FaderFadesInAndOutThenLoadsItsLevel()
	{
		Fader fader = null, stay = null;
		Level(delegate
		{
			fader = new GameObject("Fade").AddComponent<Fader>();
			fader.gameObject.AddComponent<GUITexture>();
			fader._time = 0.25f;
			fader._levelName = "Next";
			stay = new GameObject("Stay").AddComponent<Fader>();
			stay.gameObject.AddComponent<GUITexture>();
			stay._time = 0.1f;
		});
		// Level 1 is registered after the boot, but before the fader comes to load it.
		Engine.RegisterLevel(1, "Next", delegate { });
		Engine.RunSeconds(0.25f);
		// At 0.25 s the faded-in fader is near full alpha, while the 0.1 s fader with no level has
		// already faded out again.
		Assert.InRange(fader.guiTexture.color.a, 0.9f, 1.1f);
		// With no level to load, the fade ends once it is out.
		Assert.InRange(stay.guiTexture.color.a, -0.2f, 0f);
		Engine.RunSeconds(0.15f);
		// The level has not loaded by 0.4 s, and it has by 0.9 s.
		Assert.Equal(0, Application.loadedLevel);
		Engine.RunSeconds(0.5f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeClicksThePauseOrTheResumeButton()
	{
		Level(delegate
		{
			new GameObject("Pause").tag = "pauseButton";
			new GameObject("Resume").tag = "resumeButton";
		});
		// With isPaused false, Escape clicks the object tagged pauseButton; with it true, the one
		// tagged resumeButton.
		Input.QueueKey(KeyCode.Escape);
		Engine.Frame();
		FrameworkUtilitiesManager.isPaused = true;
		Input.QueueKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(new[] { "click Pause", "click Resume" }, events);
	}

	[Fact]
	public void TimerCountingUpShowsTheTimeElapsed()
	{
		TimeManager timer = Fresh.Component<TimeManager>();
		timer._time = 125;
		timer._timerType = TimerType.CountUp;
		timer.OriginalTime = 150;
		// Counting up from 150 to 125 remaining shows 150 - 125 = 25 s elapsed.
		Assert.Equal("00:25", timer.GetDisplayTime());
	}

	[Fact]
	public void SoundsPlayAtTheSavedVolumesAndStop()
	{
		PlayerPrefs.SetInt("MusicOn", 1);
		PlayerPrefs.SetInt("SoundOn", 1);
		PlayerPrefs.SetFloat("SFXVolume", 0.5f);
		SoundManager music = SoundManager._instance;
		music.PlayBG("Audio/meSounds/mp3/Fighting", true);
		Assert.True(music.audio.isPlaying);
		// With no volume saved, the music volume reads 1 after playback starts.
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		PlayerPrefs.SetInt("MusicOn", 0);
		// Turning music off and signalling the change stops the playing track.
		music.OnOffChanged();
		Assert.False(music.audio.isPlaying);

		SoundHandler sounds = SoundHandler._instance;
		GameObject go = sounds.gameObject;
		AudioSource first = go.GetComponents<AudioSource>()[0], second = go.GetComponents<AudioSource>()[1];
		sounds.Play("Audio/meSounds/mp3/Roket", true);
		// The clip already in the first source does not take the second, so Steps goes there
		// instead.
		sounds.PlayOneInstance("Audio/meSounds/mp3/Roket", 1f, true);
		sounds.Play("Audio/meSounds/mp3/Steps", 0.5f, true);
		Assert.Equal("Roket", first.clip.name);
		// Each volume is the saved effects volume times the one asked for: 0.5 * 1 = 0.5 for Roket
		// and 0.5 * 0.5 = 0.25 for Steps.
		Assert.Equal(0.5f, first.volume);
		Assert.Equal("Steps", second.clip.name);
		Assert.Equal(0.25f, second.volume);
		// Stopping by clip name stops only the source playing that clip.
		sounds.Stop("Roket");
		Assert.False(first.isPlaying);
		Assert.True(second.isPlaying);
		PlayerPrefs.SetInt("SoundOn", 0);
		// With sound off, Play starts nothing.
		sounds.Play("Audio/meSounds/mp3/Roket", true);
		Assert.False(first.isPlaying);
		// With no saved volume, effects play at full volume.
		PlayerPrefs.DeleteKey("SFXVolume");
		sounds.ReadVolume();
		Assert.Equal(1f, first.volume);

		GameObject speaker = new GameObject("Voice");
		CustomAudioSource voice = new CustomAudioSource(speaker);
		// A disabled CustomAudioSource does not start playback on the source it creates.
		voice.IsEnabled = false;
		voice.Play(first.clip, true);
		Assert.False(speaker.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void GameCenterKeepsOnlyABetterScoreAndFlagsItUntilPosted()
	{
		GameCenterManager center = GameCenterManager._instance;
		center.PostScore(50);
		// A lower score leaves the saved best at 50 and the not-posted flag at 1.
		center.PostScore(30);
		Assert.Equal(50, PlayerPrefs.GetInt("GameCenterHiScore_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("ScoreNotPostedLastTime_0"));
		// A successful post deletes the flag, and the next better score, 80, sets it again.
		center.DidPostingScoreSucceed(true);
		Assert.False(PlayerPrefs.HasKey("ScoreNotPostedLastTime_0"));
		center.PostScore(80);
		Assert.Equal(80, PlayerPrefs.GetInt("GameCenterHiScore_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("ScoreNotPostedLastTime_0"));
		// Logging in fails in this engine and logs "Authentication Failed.".
		center.Login();
		Assert.Contains("Authentication Failed.", Fresh.Log.ToString());
	}

	[Fact]
	public void ServicesOutliveLevelLoadsOneInstanceEach()
	{
		Engine.RegisterLevel(0, "Services", delegate
		{
			GameObject go = new GameObject("Services");
			go.AddComponent<ResourceLoader>()._resourcesToLoad = new List<string> { "options" };
			go.AddComponent<Social_dont_destroy>();
		});
		Engine.Boot(0);
		int shots = 0;
		// The subscription is made before the reload; one trigger afterwards counts once, so the
		// listener and its handler survive without being doubled.
		NinjaGameEventListner._instance.ShootEvent += () => shots++;
		SoundHandler handler = SoundHandler._instance;
		Social_dont_destroy social = Social_dont_destroy.Instance;
		Engine.RunFrames(1);
		// Reloading the level that builds Services checks that the singletons stay the same
		// objects and that only one Services object remains.
		Application.LoadLevel("Services");
		Engine.RunFrames(2);
		NinjaGameEventListner._instance.Trigger_ShootEvent();
		Assert.Equal(1, shots);
		Assert.Same(social, Social_dont_destroy.Instance);
		Assert.Same(handler, SoundHandler._instance);
		Assert.Equal("SoundHandler", handler.name);
		Assert.Single(Engine.Objects, o => o.name == "Services");
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LoadersLoadTheirLevels()
	{
		// Level 1 is named MainMenuScene and the others Level0 to Level3; every level rebuilds the
		// Loaders object, so it can be found after each load.
		for (int i = 0; i < 4; i++)
			Engine.RegisterLevel(i, i == 1 ? "MainMenuScene" : "Level" + i, delegate
			{
				GameObject go = new GameObject("Loaders");
				go.AddComponent<LoadGameScene>();
				go.AddComponent<LoadMainMenuScript>();
				go.AddComponent<ServivalGameLoader>();
				go.AddComponent<LoadMainMenuGameScene>();
			});
		Engine.Boot(0);
		Engine.RunFrames(1);
		// Expected levels: the main menu loader goes to 1, the game loader to 2, the survival
		// loader to 3, and the menu-game loader back to 1.
		Assert.Equal(1, Load<LoadMainMenuScript>(l => l.start()));
		Assert.Equal(2, Load<LoadGameScene>(l => l.start()));
		Assert.Equal(3, Load<ServivalGameLoader>(l => l.start()));
		Assert.Equal(1, Load<LoadMainMenuGameScene>(l => l.start()));
		Assert.Empty(Engine.Exceptions);
	}

	static int Load<T>(Action<T> start) where T : Component
	{
		// Starts the loader on the current Loaders object and gives it five frames to finish
		// loading before the level index is read.
		start(GameObject.Find("Loaders").GetComponent<T>());
		Engine.RunFrames(5);
		return Application.loadedLevel;
	}

	[Fact]
	public void SplashesFadeThenAskForTheMissingLoginLevel()
	{
		Transform screens = null;
		Engine.RegisterLevel(0, "Splash", delegate
		{
			screens = new GameObject("Splash").transform;
			for (int i = 0; i < 2; i++)
			{
				GameObject screen = new GameObject("Screen" + i);
				// Both screens start hidden.
				screen.AddComponent<Renderer>().enabled = false;
				screen.transform.parent = screens;
			}
			SplashScreen splash = screens.gameObject.AddComponent<SplashScreen>();
			splash.splashScreens = new Texture[] { new Texture2D(4, 4), new Texture2D(4, 4) };
			splash.fader = new GameObject("Fader").AddComponent<GUITexture>();
			splash.profilePrefab = new GameObject("Profile").transform;
		});
		Engine.Boot(0);
		// By 5.9 s the second screen shows and Login has not been asked for; by 6.1 s it has. It
		// is not registered, so its load is logged as failing with index -1.
		Engine.RunSeconds(5.9f);
		Assert.True(screens.GetChild(1).renderer.enabled);
		Assert.DoesNotContain("'Login'", Fresh.Log.ToString());
		Engine.RunSeconds(0.2f);
		Assert.Contains("Level 'Login' (-1) couldn't be loaded", Fresh.Log.ToString());

		// A fresh engine clears the log before the 3D splash is checked the same way, expecting
		// the second texture by 9.3 s and the request for Login by 9.8 s.
		Fresh.Engine();
		Texture second = new Texture2D(4, 4);
		Splash3D splash3D = null;
		Engine.RegisterLevel(0, "Splash3D", delegate
		{
			splash3D = new GameObject("Splash3D").AddComponent<Splash3D>();
			splash3D.gameObject.AddComponent<Renderer>();
			splash3D.splash2 = second;
		});
		Engine.Boot(0);
		Engine.RunSeconds(9.3f);
		Assert.Same(second, splash3D.renderer.material.mainTexture);
		Assert.DoesNotContain("'Login'", Fresh.Log.ToString());
		Engine.RunSeconds(0.5f);
		Assert.Contains("Level 'Login' (-1) couldn't be loaded", Fresh.Log.ToString());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void UtilitiesRandomRangeTrajectoryAnglesAndText()
	{
		for (int i = 0; i < 20; i++)
			Assert.Contains(RandomGenerator.random(3, 6), new[] { 3f, 4f, 5f });
		FWorld world = Fresh.Component<FWorld>();
		world.SetGravity(new Vector3(0, -9.6f, 0));
		Application.targetFrameRate = 60;
		// At 60 frames a second, 10 steps move x by 6 * 10 / 60 = 1. The expected y matches
		// stepping frame by frame: -9.6 * (1/60)² * (10 * 11 / 2) ≈ -0.147.
		Microsoft.Xna.Framework.Vector2 point = FUtilities.GetTrajectoryPoint(new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(6, 0), 10);
		Assert.Equal(1f, point.X, 3);
		Assert.Equal(-0.147f, point.Y, 3);
		Assert.Equal(45f, FUtilities.GetAngle(Vector3.zero, new Vector3(1, 1, 0)), 3);
		Assert.Equal(1f, MyUtilities.AngleToVector(90).y, 3);
		// Arrays of different lengths, [1, 2] and [1, 2, 3], are expected to compare as true.
		Assert.True(MyUtilities.CompareArray(new[] { 1, 2 }, new[] { 1, 2, 3 }));
		// The non-ASCII letter is replaced by "?".
		Assert.Equal("caf?", MyUtilities.UTF8toASCII("café"));
	}
}
