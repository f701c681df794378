// Stand-in for Unity 4's Input, Event and the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent): pointer and key events queued by the host, hit-tested buttons, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		Repaint = 7,
		Used = 12,
		mouseDown = 0,
		mouseUp = 1,
		mouseDrag = 3
	}

	public static class Input
	{
		static readonly Queue<Event> s_queued = new Queue<Event>();
		static readonly List<KeyCode> s_keys = new List<KeyCode>();
		static readonly List<KeyCode> s_keysDown = new List<KeyCode>();
		static Vector3 s_mouse;
		static bool s_down;

		public static Vector3 mousePosition { get { return s_mouse; } }

		/// <summary>Events that frames have not taken yet.</summary>
		public static int Pending { get { return s_queued.Count + s_keys.Count; } }

		/// <summary>Queues a pointer event at a screen point (pixels, origin bottom left, as Input.mousePosition).</summary>
		public static void Queue(EventType type, float x, float y)
		{
			s_queued.Enqueue(new Event(type, new Vector3(x, y, 0), Vector2.zero));
		}

		public static void QueueKey(KeyCode key)
		{
			s_keys.Add(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_down;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}

		internal static void Reset()
		{
			s_queued.Clear();
			s_keys.Clear();
			s_keysDown.Clear();
			s_mouse = Vector3.zero;
			s_down = false;
		}

		/// <summary>Takes one pointer event and the queued keys for this frame; returns the GUI events.</summary>
		internal static List<Event> BeginFrame()
		{
			List<Event> events = new List<Event>();
			s_down = false;
			s_keysDown.Clear();
			s_keysDown.AddRange(s_keys);
			s_keys.Clear();
			foreach (KeyCode key in s_keysDown) events.Add(new Event(EventType.KeyDown, s_mouse, Vector2.zero));
			if (s_queued.Count > 0)
			{
				Event e = s_queued.Dequeue();
				Vector3 previous = s_mouse;
				s_mouse = e.m_Screen;
				s_down = e.type == EventType.MouseDown;
				events.Add(new Event(e.type, s_mouse, new Vector2(s_mouse.x - previous.x, previous.y - s_mouse.y)));
			}
			return events;
		}
	}

	public sealed class Event
	{
		internal Vector3 m_Screen;
		Vector2 _delta;

		public static Event current;

		public EventType type;

		internal Event(EventType type, Vector3 screen, Vector2 delta)
		{
			this.type = type;
			m_Screen = screen;
			_delta = delta;
		}

		/// <summary>In GUI space: origin top left, y down.</summary>
		public Vector2 mousePosition { get { return new Vector2(m_Screen.x, Screen.height - m_Screen.y); } }

		public Vector2 delta { get { return _delta; } }

		public bool isMouse
		{
			get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; }
		}

		public void Use()
		{
			type = EventType.Used;
		}
	}

	public enum TextAnchor
	{
		MiddleCenter = 4
	}

	public enum FontStyle
	{
		Bold = 1
	}

	public class Font : Object
	{
		public Material material = new Material("Font Material");
	}

	public class GUIContent
	{
		public string text = string.Empty;

		public Texture image;

		public GUIContent() { }

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;

		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = string.Empty;

		public GUIStyleState normal = new GUIStyleState();

		public GUIStyleState active = new GUIStyleState();

		public Font font;

		public int fontSize;

		public FontStyle fontStyle;

		public TextAnchor alignment;

		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 13;
			// The size is only an estimate from the font size: half of it per character, and 1.2
			// times it for the line height. Ten characters at the default 13 give 65 by 15.6.
			// Unity measures the font's glyphs instead.
			return new Vector2(content.text.Length * size * 0.5f, size * 1.2f);
		}

		public static implicit operator GUIStyle(string name)
		{
			return new GUIStyle { name = name };
		}
	}

	public sealed class GUISettings
	{
		public Color cursorColor = Color.white;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };

		public GUIStyle textField = new GUIStyle { name = "textfield" };

		public GUISettings settings = new GUISettings();
	}

	/// <summary>Draws nothing; a Button answers true to a mouse-up inside its rect (in the current group or window).</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly Stack<Vector2> s_offsets = new Stack<Vector2>();
		static GUISkin s_skin = new GUISkin();

		public static int depth;

		public static GUISkin skin
		{
			get { return s_skin; }
			set { s_skin = value ?? new GUISkin(); }
		}

		static Vector2 Offset { get { return s_offsets.Count == 0 ? Vector2.zero : s_offsets.Peek(); } }

		static void Push(Rect rect)
		{
			Vector2 o = Offset;
			s_offsets.Push(new Vector2(o.x + rect.x, o.y + rect.y));
		}

		public static bool Button(Rect position, string text)
		{
			Event e = Event.current;
			// A mouse-up inside the rect is enough here, whereas Unity's button also needs the
			// press to have started on it.
			if (e == null || e.type != EventType.MouseUp) return false;
			Vector2 p = e.mousePosition;
			if (!position.Contains(new Vector2(p.x - Offset.x, p.y - Offset.y))) return false;
			e.Use();
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) { }

		public static void Label(Rect position, string text) { }

		public static void Label(Rect position, string text, GUIStyle style) { }

		public static string TextField(Rect position, string text)
		{
			// Returns the text unchanged, so typing never edits it, unlike Unity's field, which
			// applies keyboard input.
			return text;
		}

		public static void BeginGroup(Rect position)
		{
			Push(position);
		}

		public static void EndGroup()
		{
			if (s_offsets.Count > 0) s_offsets.Pop();
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Push(clientRect);
			try
			{
				func(id);
			}
			finally
			{
				s_offsets.Pop();
			}
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
	}
}
