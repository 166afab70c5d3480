// Stand-in for what the Unity player itself does (no Unity API): the host-facing side of the engine
// stand-in that player/ and the tests drive.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>Folder holding Scenes/ and Resources/ placeholders (env UNITY_ASSETS, else the first "Assets" folder found from the current
		/// directory up, else from the program's own folder up: the repository it was built in).</summary>
		public static string AssetsPath = FindAssets();
		/// <summary>Game time (before timeScale) that one Frame() lasts.</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>True after Application.Quit().</summary>
		public static bool QuitRequested;
		internal static string pendingLevel;

		static string FindAssets()
		{
			string env = Environment.GetEnvironmentVariable("UNITY_ASSETS");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
			return "Assets";
		}

		/// <summary>Runs one frame: Start of new behaviours, FixedUpdate steps, Update, coroutines and Invoke due,
		/// LateUpdate, then end of frame: WaitForEndOfFrame, destroys, pending level load.</summary>
		public static void Frame()
		{
			Time.BeginFrame(FrameStep);
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Live())
					if (!mb.started && mb.isOn && !mb.IsDestroyed) { mb.started = true; any = true; CallMessage(mb, "Start"); }
				if (!any) break;
			}
			while (Time.fixedD + Time.fixedDeltaTime <= Time.timeD + 1e-6 && Time.fixedDeltaTime > 0f)
			{
				Time.fixedD += Time.fixedDeltaTime;
				fixedSteps++;
				Time.inFixed = true;
				try
				{
					Each("FixedUpdate");
					RunRoutines(co => co.wait == Wait.Fixed && co.fixedStep < fixedSteps);
				}
				finally { Time.inFixed = false; }
			}
			Each("Update");
			RunInvokes();
			RunRoutines(ReadyAfterUpdate);
			Each("LateUpdate");
			RunRoutines(co => co.wait == Wait.EndOfFrame);
			ProcessDestroys();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			Input.EndFrame();
		}

		static MonoBehaviour[] Live() { return behaviours.ToArray(); }

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.isOn && !mb.IsDestroyed) CallMessage(mb, message);
		}

		/// <summary>Runs as many frames as make the given time (FrameStep each, whatever the timeScale); stops early on Quit.</summary>
		public static void RunSeconds(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		/// <summary>Forgets every object, cached prefab, time, input, the aimed ray and pending work (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject g in AllObjects()) { foreach (Component c in g.comps) c.IsDestroyed = true; g.IsDestroyed = true; }
			Resources.Forget();
			roots.Clear();
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			building = false;
			constructingGO = null;
			QuitRequested = false;
			Application.loadedLevelName = "";
			Time.Reset();
			fixedSteps = 0;
			Input.Reset();
		}

		/// <summary>Loads Assets/Scenes/name.txt now: every root object not kept by DontDestroyOnLoad is destroyed,
		/// then the scene's objects get Awake/OnEnable (Start on the next frame).</summary>
		public static void LoadScene(string name)
		{
			string file = Path.Combine(AssetsPath, "Scenes", name + ".txt");
			if (!File.Exists(file)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no " + file); return; }
			foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
			Application.loadedLevelName = name;
			Time.levelStart = Time.timeD;
			PlaceInScene(Placeholder.Read(file).roots);
		}

		/// <summary>A tap as NGUI's camera delivers it: OnPress(true), OnPress(false), OnClick sent to the object.
		/// False when nothing was delivered.</summary>
		public static bool Tap(GameObject target)
		{
			if (target == null) { Debug.LogWarning("Tap: the object is missing or destroyed"); return false; }
			if (!target.activeInHierarchy) { Debug.LogWarning("Tap: " + PathOf(target) + " is inactive"); return false; }
			// NGUI's camera sends no event to an object whose collider is off.
			Collider c = target.GetComponent<Collider>();
			if (c != null && !c.enabled) { Debug.LogWarning("Tap: " + PathOf(target) + " has its collider off"); return false; }
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		/// <summary>A scene object by its full path from a root ("Lobby/MenuUIRoot/Btn"), active or not (an active one
		/// first where several share the path); a bare name with no '/' that is no root's name is looked for anywhere.</summary>
		public static GameObject FindPath(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string p = path.Trim('/');
			GameObject found = null, named = null;
			foreach (GameObject g in AllObjects())
			{
				if (PathOf(g) == p) { if (g.activeInHierarchy) return g; if (found == null) found = g; }
				else if (named == null && g.nm == p) named = g;
			}
			return found ?? (p.IndexOf('/') < 0 ? named : null);
		}

		/// <summary>Every live scene object (active or not), parents before children, roots in creation order.</summary>
		public static GameObject[] AllObjects()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in roots) AddTree(g, r);
			return r.ToArray();
		}

		/// <summary>"Root/Child/Object".</summary>
		public static string PathOf(GameObject g)
		{
			if (ReferenceEquals(g, null)) return "(null)";
			string s = g.nm;
			for (Transform t = g.tr.par; !ReferenceEquals(t, null); t = t.par) s = t.go.nm + "/" + s;
			return s;
		}
	}
}
