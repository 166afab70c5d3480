// Stand-in for Unity's Resources: reads placeholder prefabs Assets/Resources/<path>.txt (see Placeholder.cs) as assets
// kept out of the scene, one object per path; a missing path gives null or an empty array.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string key = path.Replace('\\', '/').Trim('/');
			Object o;
			if (cache.TryGetValue(key, out o) && !ReferenceEquals(o, null)) return o;
			string file = Path.Combine(Engine.AssetsPath, "Resources", key + ".txt");
			if (!File.Exists(file)) return null;
			o = Placeholder.Read(file, key, cache).asset;
			return o;
		}

		public static Object Load(string path, Type type) { return As(Load(path), type); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

		/// <summary>Every placeholder directly in the folder, by file name.</summary>
		public static Object[] LoadAll(string path, Type type)
		{
			string folder = (path ?? "").Replace('\\', '/').Trim('/');
			string dir = Path.Combine(Engine.AssetsPath, "Resources", folder);
			List<Object> r = new List<Object>();
			if (Directory.Exists(dir))
			{
				List<string> names = new List<string>();
				foreach (string f in Directory.GetFiles(dir, "*.txt")) names.Add(Path.GetFileNameWithoutExtension(f));
				names.Sort(StringComparer.Ordinal);
				foreach (string n in names)
				{
					Object o = As(Load(folder.Length == 0 ? n : folder + "/" + n), type);
					if (!ReferenceEquals(o, null)) r.Add(o);
				}
			}
			Array a = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), r.Count);
			Array.Copy(r.ToArray(), a, r.Count);
			return (Object[])a;
		}

		static Object As(Object o, Type type)
		{
			if (ReferenceEquals(o, null) || type == null || type.IsInstanceOfType(o)) return o;
			GameObject g = o as GameObject;
			if (!ReferenceEquals(g, null) && (typeof(Component).IsAssignableFrom(type) || type.IsInterface)) return g.GetComponent(type);
			return null;
		}

		internal static void Forget()
		{
			foreach (Object o in cache.Values)
			{
				GameObject g = o as GameObject;
				if (!ReferenceEquals(g, null)) foreach (GameObject x in Engine.Subtree(g)) { foreach (Component c in x.comps) c.IsDestroyed = true; x.IsDestroyed = true; }
				else if (!ReferenceEquals(o, null)) o.IsDestroyed = true;
			}
			cache.Clear();
		}
	}
}
