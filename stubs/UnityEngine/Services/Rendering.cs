// Stand-in for Unity's renderers, materials, shaders, textures, TextMesh, Camera, lightmaps, QualitySettings and
// Screen. Nothing is drawn: they hold the values the game gives them. Screen is 1280x720 unless the host sets it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		sealed class Instances { public Material[] mats; }	// not copied by Instantiate: a copy makes its own instances
		bool on = true;
		Material[] shared = new Material[0];
		readonly Instances own = new Instances();

		public bool enabled { get { return on; } set { on = value; } }

		/// <summary>This renderer's own copy of its material, made on first use (at least one exists), as in Unity.</summary>
		public Material material
		{
			get { return Own()[0]; }
			set { Own()[0] = value; }
		}
		public Material[] materials
		{
			get { return Own(); }
			set { shared = own.mats = value ?? new Material[0]; }
		}

		Material[] Own()
		{
			if (own.mats != null && own.mats.Length > 0) return own.mats;
			var m = new Material[Math.Max(1, shared.Length)];
			for (int i = 0; i < m.Length; i++) m[i] = i < shared.Length && shared[i] != null ? new Material(shared[i]) : new Material();
			return shared = own.mats = m;
		}
	}
	public partial class MeshRenderer : Renderer { }
	public partial class TrailRenderer : Renderer { }
	public partial class ParticleRenderer : Renderer { }

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
		/// <summary>The shader of that name (every name exists here).</summary>
		public static Shader Find(string name)
		{
			lock (known)
			{
				Shader s;
				if (!known.TryGetValue(name, out s)) known[name] = s = new Shader { name = name };
				return s;
			}
		}
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = Color.white;
		public int renderQueue = 2000;
		public Shader shader;

		public Material() { name = "Default-Material"; }
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name; color = source.color; renderQueue = source.renderQueue; shader = source.shader;
			foreach (var t in source.textures) textures[t.Key] = t.Value;
		}
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
	}

	public partial class Texture : Object
	{
		public int width;
		public int height;
	}
	public partial class Texture2D : Texture { }

	public partial class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public partial class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public int cullingMask = -1;

		/// <summary>The first enabled camera tagged "MainCamera"; else the first enabled camera; else null.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (!c.isActiveAndEnabled) continue;
					if (c.gameObject.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		/// <summary>A ray from the camera's position along its forward axis (no projection: nothing is drawn).</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	public partial class LightmapData
	{
		public Texture2D lightmapFar;
	}
	public static partial class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static partial class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static partial class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
