// Stand-in for Unity 4's assets and Resources: textures (size read from the PNG header, blank
// pixels), audio clips (length from the WAV header, no sound), text assets and plain prefabs, read
// case-insensitively from the Resources folder beside the game's assembly; a prefab is a list of
// component types.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		byte[] _png;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		internal Texture2D(string name, byte[] png)
		{
			this.name = name;
			_png = png;
			if (png.Length >= 24)
			{
				width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
				height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
			}
		}

		/// <summary>
		/// Hands back the bytes the texture was read from, or an empty array for one built by size,
		/// whereas Unity encodes the texture's current pixels into a new PNG.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			return _png ?? new byte[0];
		}

		/// <summary>The pixels are blank: every sample is clear.</summary>
		public Color GetPixelBilinear(float u, float v)
		{
			return Color.clear;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static Dictionary<string, string> s_files;
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		public static string Folder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		static string Key(string path)
		{
			string key = path.Replace('\\', '/').ToLowerInvariant();
			while (key.Contains("//")) key = key.Replace("//", "/");
			return key.Trim('/');
		}

		static Dictionary<string, string> Files
		{
			get
			{
				if (s_files != null) return s_files;
				s_files = new Dictionary<string, string>();
				if (!Directory.Exists(Folder)) return s_files;
				foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
				{
					string relative = Path.GetRelativePath(Folder, file);
					string key = Key(Path.Combine(Path.GetDirectoryName(relative), Path.GetFileNameWithoutExtension(relative)));
					if (!s_files.ContainsKey(key)) s_files[key] = file;
				}
				return s_files;
			}
		}

		public static Object Load(string path)
		{
			string file;
			if (path == null || !Files.TryGetValue(Key(path), out file))
			{
				Debug.LogWarning("Resources.Load: nothing at '" + path + "'");
				return null;
			}
			Object asset;
			if (!s_loaded.TryGetValue(file, out asset))
			{
				asset = Read(file);
				s_loaded[file] = asset;
			}
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static Object[] LoadAll(string path)
		{
			string prefix = Key(path) + "/";
			List<Object> all = new List<Object>();
			foreach (string key in new List<string>(Files.Keys))
				if (key.StartsWith(prefix, StringComparison.Ordinal) || key == Key(path)) all.Add(Load(key));
			return all.ToArray();
		}

		/// <summary>
		/// Does nothing in this stub, while Unity frees loaded assets that nothing references any
		/// more; here every asset read stays cached in s_loaded.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		/// <summary>A prefab file names one component type a line (UnityEngine's by their short name).</summary>
		static GameObject Prefab(string name, string[] lines)
		{
			GameObject go = new GameObject(name, true);
			foreach (string line in lines)
			{
				string typeName = line.Trim();
				if (typeName.Length == 0) continue;
				Type type = typeof(Object).Assembly.GetType("UnityEngine." + typeName);
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					type = type ?? assembly.GetType(typeName);
				if (type == null) Debug.LogWarning("Prefab " + name + ": no component type '" + typeName + "'");
				else go.AddComponent(type);
			}
			return go;
		}

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png":
					return new Texture2D(name, File.ReadAllBytes(file));
				case ".wav":
					byte[] wav = File.ReadAllBytes(file);
					// The length is only estimated, by dividing the bytes after a 44-byte header
					// by the header's byte rate, and no samples are decoded as Unity would.
					int rate = wav.Length >= 44 ? BitConverter.ToInt32(wav, 28) : 0;
					return new AudioClip { name = name, length = rate > 0 ? (wav.Length - 44) / (float)rate : 0 };
				case ".prefab":
					return Prefab(name, File.ReadAllLines(file));
				default:
					return new TextAsset { name = name, text = File.ReadAllText(file) };
			}
		}
	}
}
