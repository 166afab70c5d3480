// Stand-in for Unity's engine core (UnityEngine.dll): the object registry, components, activation,
// messages found by reflection, destroy and the small transform math the core needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static GameObject constructingGO;
		/// <summary>True while placeholder files or clones are built: new GameObjects stay out of the scene.</summary>
		internal static bool building;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		struct PendingDestroy { public Object obj; public double due; }
		static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();

		internal static void LogException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Debug.LogError(e);
		}

		// ---- components ----
		internal static Component NewComponent(Type type, GameObject g)
		{
			GameObject prev = constructingGO;
			constructingGO = g;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (Exception e)
			{
				LogException(e);
				c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			}
			finally { constructingGO = prev; }
			c.go = g;
			return c;
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added");
				return null;
			}
			if (g.IsDestroyed) { Debug.LogError("AddComponent on a destroyed object"); return null; }
			if (type == typeof(Transform)) return g.tr;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.type != null && g.GetComponent(rc.type) == null) AddComponent(g, rc.type);
			Component c = NewComponent(type, g);
			g.comps.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && g.inScene)
			{
				behaviours.Add(mb);
				if (g.activeH) Activate(mb);
			}
			return c;
		}

		// ---- activation ----
		static void Activate(MonoBehaviour mb)
		{
			GameObject g = mb.go;
			if (!mb.awoken) { mb.awoken = true; CallMessage(mb, "Awake"); }
			if (mb.en && !mb.isOn && g.activeH && !mb.IsDestroyed) { mb.isOn = true; CallMessage(mb, "OnEnable"); }
		}

		static void OnActivated(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
			{
				if (!g.activeH || g.IsDestroyed) return;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.IsDestroyed) Activate(mb);
			}
		}

		static void OnDeactivated(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.isOn) { mb.isOn = false; CallMessage(mb, "OnDisable"); }
			}
			StopRoutines(co => ReferenceEquals(co.owner.go, g));
		}

		internal static void UpdateEnabled(MonoBehaviour mb)
		{
			GameObject g = mb.go;
			if (ReferenceEquals(g, null) || !g.inScene || !g.activeH || mb.IsDestroyed) return;
			if (mb.en) Activate(mb);
			else if (mb.isOn) { mb.isOn = false; CallMessage(mb, "OnDisable"); }
		}

		/// <summary>Recomputes activeInHierarchy below g after a change, running OnEnable/OnDisable (and Awake) in the scene.</summary>
		internal static void RefreshActive(GameObject g)
		{
			Transform p = g.tr.par;
			Walk(g, ReferenceEquals(p, null) || p.go.activeH, true);
		}

		static void Walk(GameObject g, bool parentActive, bool first)
		{
			bool now = g.self && parentActive;
			if (now == g.activeH && !first) return;
			if (now != g.activeH)
			{
				g.activeH = now;
				if (g.inScene && !g.IsDestroyed) { if (now) OnActivated(g); else OnDeactivated(g); }
			}
			foreach (Transform k in g.tr.kids.ToArray())
				if (ReferenceEquals(k.par, g.tr)) Walk(k.go, g.activeH, false);
		}

		/// <summary>Puts trees built out of the scene (placeholders, clones) into it: Awake and OnEnable now, Start next frame.</summary>
		internal static void PlaceInScene(IList<GameObject> newRoots)
		{
			foreach (GameObject r in newRoots)
			{
				foreach (GameObject g in Subtree(r))
				{
					g.inScene = true;
					foreach (Component c in g.comps) if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
				}
				if (ReferenceEquals(r.tr.par, null)) roots.Add(r);
			}
			foreach (GameObject r in newRoots) ActivateTree(r);
		}

		static void ActivateTree(GameObject g)
		{
			if (!g.activeH || g.IsDestroyed) return;
			OnActivated(g);
			foreach (Transform k in g.tr.kids.ToArray()) ActivateTree(k.go);
		}

		internal static List<GameObject> Subtree(GameObject g)
		{
			List<GameObject> r = new List<GameObject>();
			AddTree(g, r);
			return r;
		}
		static void AddTree(GameObject g, List<GameObject> r) { r.Add(g); foreach (Transform k in g.tr.kids) AddTree(k.go, r); }

		internal static void Reparent(Transform t, Transform p, bool stays)
		{
			if (p == null) p = null;
			if (ReferenceEquals(t.par, p)) return;
			for (Transform x = p; !ReferenceEquals(x, null); x = x.par)
				if (ReferenceEquals(x, t)) { Debug.LogError("SetParent: " + t.name + " can't be a child of itself"); return; }
			GameObject g = t.go;
			if (!ReferenceEquals(p, null) && p.go.inScene != g.inScene && !building)
			{
				Debug.LogError("Setting the parent of '" + g.name + "' across a prefab asset and the scene is not allowed");
				return;
			}
			Vector3 wp = t.position, ws = t.lossyScale;
			Quaternion wr = t.rotation;
			if (!ReferenceEquals(t.par, null)) t.par.kids.Remove(t); else if (g.inScene) roots.Remove(g);
			t.par = p;
			if (!ReferenceEquals(p, null)) p.kids.Add(t); else if (g.inScene) roots.Add(g);
			if (stays)
			{
				t.position = wp;
				t.rotation = wr;
				t.ls = ReferenceEquals(p, null) ? ws : Div(ws, p.lossyScale);
			}
			RefreshActive(g);
		}

		// ---- messages ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		/// <summary>Instance methods of that name (public or private, declared on the type or a base type below MonoBehaviour).</summary>
		static MethodInfo[] MethodsNamed(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] r;
			if (byName.TryGetValue(name, out r)) return r;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			return byName[name] = list.ToArray();
		}

		/// <summary>The method a message with this argument reaches: one taking the value if it fits, else one without parameters.</summary>
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in MethodsNamed(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; }
				else if (one == null && (value == null ? !ps[0].ParameterType.IsValueType : Fits(value, ps[0].ParameterType))) one = m;
			}
			if (value == null) return none ?? one;
			return one ?? none;
		}

		static bool Fits(object v, Type t)
		{
			return t.IsInstanceOfType(v) || (t.IsPrimitive && v is IConvertible && v.GetType().IsPrimitive);
		}

		/// <summary>Invokes m on mb; an exception is logged. A coroutine method's iterator is started unless asked for.</summary>
		internal static object Call(MonoBehaviour mb, MethodInfo m, object value, bool startCoroutine)
		{
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				object v = value;
				if (v != null && !pt.IsInstanceOfType(v)) v = Convert.ChangeType(v, pt);
				else if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
				args = new object[] { v };
			}
			object r;
			try { r = m.Invoke(mb, args); }
			catch (Exception e) { LogException(e); return null; }
			if (startCoroutine && r is IEnumerator && !ReferenceEquals(mb.go, null) && mb.go.activeH)
				StartRoutine(mb, (IEnumerator)r, null);
			return r;
		}

		/// <summary>A life-cycle message (Awake, Update...): nothing when the type has none.</summary>
		internal static void CallMessage(MonoBehaviour mb, string name)
		{
			Type t = mb.GetType();
			Dictionary<string, MethodInfo> byName;
			if (!lifeCache.TryGetValue(t, out byName)) lifeCache[t] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!byName.TryGetValue(name, out m))
			{
				m = FindMethod(t, name, null);
				if (m != null && m.GetParameters().Length != 0) m = null;
				byName[name] = m;
			}
			if (m == null) return;
			object r;
			try { r = m.Invoke(mb, null); }
			catch (Exception e) { LogException(e); return; }
			if (r is IEnumerator && !ReferenceEquals(mb.go, null) && mb.go.activeH) StartRoutine(mb, (IEnumerator)r, null);
		}
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> lifeCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		/// <summary>Sends to every MonoBehaviour of an active object that has the method; true when one had it.</summary>
		internal static bool Send(GameObject g, string method, object value)
		{
			if (ReferenceEquals(g, null) || g.IsDestroyed || !g.activeH) return false;
			bool got = false;
			foreach (Component c in g.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.IsDestroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), method, value);
				if (m == null) continue;
				got = true;
				Call(mb, m, value, true);
			}
			return got;
		}

		// ---- finding ----
		internal static Object[] FindAll(Type type, bool first)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject root in roots.ToArray())
				if (CollectActive(root, type, r, first)) break;
			Array a = typeof(Object).IsAssignableFrom(type) ? Array.CreateInstance(type, r.Count) : new Object[r.Count];
			Array.Copy(r.ToArray(), a, r.Count);
			return (Object[])a;
		}

		static bool CollectActive(GameObject g, Type type, List<Object> r, bool first)
		{
			if (!g.activeH || g.IsDestroyed) return false;
			if (type == typeof(GameObject)) r.Add(g);
			else foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) { r.Add(c); if (first) return true; }
			if (first && r.Count > 0) return true;
			foreach (Transform k in g.tr.kids) if (CollectActive(k.go, type, r, first)) return true;
			return false;
		}

		internal static GameObject FindActive(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in AllObjects()) if (g.activeH && g.nm == name) return g;
				return null;
			}
			bool abs = name[0] == '/';
			string p = name.Trim('/');
			int cut = p.IndexOf('/');
			string head = cut < 0 ? p : p.Substring(0, cut), rest = cut < 0 ? null : p.Substring(cut + 1);
			List<GameObject> starts = new List<GameObject>(roots);
			if (!abs) starts.AddRange(AllObjects());
			foreach (GameObject g in starts)
			{
				if (!g.activeH || g.nm != head) continue;
				Transform t = rest == null ? g.tr : g.tr.Find(rest);
				if (t != null && t.go.activeH) return t.go;
			}
			return null;
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object o, float t)
		{
			if (ReferenceEquals(o, null) || o.IsDestroyed) return;
			destroyQueue.Add(new PendingDestroy { obj = o, due = Time.timeD + t });
		}

		static void ProcessDestroys()
		{
			for (int pass = 0; pass < 20 && destroyQueue.Count > 0; pass++)
			{
				List<Object> due = new List<Object>();
				for (int i = 0; i < destroyQueue.Count; i++)
					if (destroyQueue[i].due <= Time.timeD + 1e-6) { due.Add(destroyQueue[i].obj); destroyQueue.RemoveAt(i--); }
				if (due.Count == 0) return;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.IsDestroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (c is Transform) { Debug.LogError("Can't destroy the Transform of '" + c.name + "'; destroy the game object instead"); return; }
			GameObject owner = !ReferenceEquals(g, null) ? g : (!ReferenceEquals(c, null) ? c.go : null);
			if (!ReferenceEquals(owner, null) && !owner.inScene) { Debug.LogError("Destroying assets is not permitted (" + owner.name + ")"); return; }
			if (!ReferenceEquals(g, null)) DestroyTree(g);
			else if (!ReferenceEquals(c, null)) DestroyComponent(c);
			else o.IsDestroyed = true;
		}

		static void DestroyTree(GameObject g)
		{
			List<GameObject> tree = Subtree(g);
			foreach (GameObject x in tree)
				foreach (Component c in x.comps.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.isOn) { mb.isOn = false; CallMessage(mb, "OnDisable"); }
				}
			foreach (GameObject x in tree)
				foreach (Component c in x.comps.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && !mb.IsDestroyed) { mb.awoken = false; CallMessage(mb, "OnDestroy"); }
				}
			Transform p = g.tr.par;
			if (!ReferenceEquals(p, null)) p.kids.Remove(g.tr); else roots.Remove(g);
			foreach (GameObject x in tree)
			{
				foreach (Component c in x.comps) c.IsDestroyed = true;
				x.IsDestroyed = true;
				x.activeH = false;
			}
			ForgetDestroyed();
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.isOn) { mb.isOn = false; CallMessage(mb, "OnDisable"); }
				if (mb.awoken) { mb.awoken = false; CallMessage(mb, "OnDestroy"); }
			}
			c.IsDestroyed = true;
			if (!ReferenceEquals(c.go, null)) c.go.comps.Remove(c);
			ForgetDestroyed();
		}

		static void ForgetDestroyed()
		{
			behaviours.RemoveAll(b => b.IsDestroyed);
			StopRoutines(co => co.owner.IsDestroyed);
			invokes.RemoveAll(iv => iv.owner.IsDestroyed);
		}

		// ---- math the transform needs (kept here so the core does not depend on optional operators) ----
		internal static Quaternion Mul(Quaternion a, Quaternion b)
		{
			// Unlike Unity's Quaternion product, which returns the raw result, this one is
			// normalized, and a product of near-zero length becomes identity.
			float x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y;
			float y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x;
			float z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w;
			float w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z;
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return n > 1e-9f ? new Quaternion(x / n, y / n, z / n, w / n) : Quaternion.identity;
		}
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
		internal static float Div(float a, float b) { return Math.Abs(b) < 1e-12f ? 0f : a / b; }
	}
}
