// Stand-in for UnityEngine.Resources and TextAsset: assets registered by the host, text files from Assets/Resources, placeholder materials and sound clips.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static Dictionary<string, Material> materials = new Dictionary<string, Material>();

		internal static void Clear() { registered.Clear(); materials.Clear(); }

		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) Engine.MakePrefab((GameObject)asset);
			registered[path] = asset;
		}

		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			Object o;
			if (registered.TryGetValue(path, out o) && (type == null || type.IsInstanceOfType(o))) return o;
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt");
				if (File.Exists(file))
				{
					TextAsset t = new TextAsset();
					t.name = Path.GetFileName(path);
					t.text = File.ReadAllText(file);
					return t;
				}
			}
			if (type == typeof(AudioClip))
			{
				// blank placeholder clip: there is no sound data
				if (!registered.TryGetValue(path, out o)) { o = new AudioClip(); o.name = path; registered[path] = o; }
				return o;
			}
			// A path that matches nothing still yields a new Material named after the path and
			// cached for later calls, unlike Unity, which returns null for a missing asset.
			if (type != null && type != typeof(Material) && type != typeof(Object)) return null;
			Material m;
			if (!materials.TryGetValue(path, out m)) { m = new Material(); m.name = path; materials[path] = m; }
			return m;
		}
	}
}
