// Stand-in for Unity 4's camera and rendering state: an orthographic Camera with its conversions,
// Renderer, Material, Shader, Mesh, MeshFilter, TextMesh, GUITexture and GL. Nothing is drawn; the
// state the scripts set and read is kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged MainCamera, else the first enabled camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Engine.Objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled || !go.activeInHierarchy) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / (2 * HalfWidth) + 0.5f, (position.y - eye.y) / (2 * orthographicSize) + 0.5f, position.z - eye.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (v.x - 0.5f) * 2 * HalfWidth, eye.y + (v.y - 0.5f) * 2 * orthographicSize, eye.z + position.z);
		}
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new Shader here, whereas Unity returns null for a shader it cannot
			// find.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> _colors = new Dictionary<string, Color>();

		public Texture mainTexture;

		public Vector2 mainTextureOffset;

		public Vector2 mainTextureScale = new Vector2(1, 1);

		/// <summary>
		/// Neither constructor keeps its argument, and the shader source or Shader is dropped;
		/// Unity builds the material from it.
		/// </summary>
		public Material(string contents) { }

		public Material(Shader shader) { }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color color)
		{
			_colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return _colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		public bool SetPass(int pass)
		{
			return true;
		}
	}

	/// <summary>A quad the size of the transform's scale, centred on it.</summary>
	public class Renderer : Component
	{
		Material _material;

		public bool enabled = true;

		public Material material
		{
			get { return _material ?? (_material = new Material("Default-Diffuse")); }
			set { _material = value; }
		}

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				for (Transform p = transform.parent; p != null; p = p.parent)
					s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
				return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
			}
		}

		/// <summary>True while enabled and inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				// Only the main camera counts here; Unity's isVisible is true when any camera
				// renders the object, the editor's scene view included.
				if (!enabled || cam == null || !gameObject.activeInHierarchy) return false;
				Bounds b = bounds;
				Vector3 low = cam.WorldToViewportPoint(b.center - b.extents);
				Vector3 high = cam.WorldToViewportPoint(b.center + b.extents);
				return high.x >= 0 && low.x <= 1 && high.y >= 0 && low.y <= 1;
			}
		}
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		public int[] triangles = new int[0];

		public int vertexCount { get { return vertices.Length; } }

		public int subMeshCount { get { return 1; } }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public sealed class TextMesh : Component { }

	public sealed class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect pixelInset;
	}

	/// <summary>Immediate-mode lines: nothing is drawn.</summary>
	public static class GL
	{
		public const int LINES = 1;

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex(Vector3 v) { }
	}
}
