// Stand-in for Unity's engine core (UnityEngine.dll): the object model. This file is the CONTRACT
// other stand-in files build on; the machinery behind it is in Core/ (life cycle, coroutines, cloning, placeholders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		internal string nm;
		/// <summary>A component's name is its GameObject's name, as in Unity.</summary>
		public string name
		{
			get { Component c = this as Component; return c != null && !ReferenceEquals(c.go, null) ? c.go.nm : nm; }
			set { Component c = this as Component; if (c != null && !ReferenceEquals(c.go, null)) c.go.nm = value; else nm = value; }
		}
		/// <summary>
		/// Unity's Object has no Name property; here it gives the same value as name.
		/// </summary>
		public virtual string Name { get { return name; } }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			if (ReferenceEquals(g, null) && target is Component) g = ((Component)target).go;
			// A component or child object marks its whole root hierarchy as kept; Unity keeps only
			// root objects and, for a child, only logs a warning.
			if (!ReferenceEquals(g, null)) g.tr.root.go.keep = true;
		}
		public static Object FindObjectOfType(Type type) { Object[] all = Engine.FindAll(type, true); return all.Length > 0 ? all[0] : null; }
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindAll(type, false); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object Instantiate(Object original) { return Engine.Instantiate(original, false, default(Vector3), default(Quaternion)); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>True once destroyed (Unity's "fake null").</summary>
		public bool IsDestroyed { get; internal set; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.IsDestroyed, bn = ReferenceEquals(b, null) || b.IsDestroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.IsDestroyed; }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// The short type name is used, as in "Cube (GameObject)"; Unity writes the full one, as in
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public partial class GameObject : Object
	{
		internal Transform tr;
		internal readonly List<Component> comps = new List<Component>();
		internal bool self = true, activeH = true, inScene, keep;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			nm = name;
			inScene = !Engine.building;
			tr = (Transform)Engine.NewComponent(typeof(Transform), this);
			comps.Add(tr);
			if (inScene) Engine.roots.Add(this);
		}
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return activeH; } }
		public int layer;
		public string tag = "Untagged";
		public bool isStatic;
		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Engine.RefreshActive(this);
		}
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			for (int i = 0; i < comps.Count; i++) if (type.IsInstanceOfType(comps[i])) return comps[i];
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			for (int i = 0; i < comps.Count; i++)
				if (comps[i].GetType().Name == type || comps[i].GetType().FullName == type) return comps[i];
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in comps) if (c is T) r.Add((T)(object)c);
			return r.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			if (!activeH) return default(T);
			object c = GetComponent(typeof(T));
			if (c != null) return (T)c;
			foreach (Transform k in tr.kids)
			{
				T r = k.go.GetComponentInChildren<T>();
				if (r != null) return r;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			CollectInChildren(r, includeInactive);
			return r.ToArray();
		}
		void CollectInChildren<T>(List<T> r, bool includeInactive)
		{
			if (!includeInactive && !activeH) return;
			foreach (Component c in comps) if (c is T) r.Add((T)(object)c);
			foreach (Transform k in tr.kids) k.go.CollectInChildren(r, includeInactive);
		}
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			foreach (GameObject g in Engine.Subtree(this)) if (g.activeH && Engine.Send(g, methodName, value)) got = true;
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
		}
		/// <summary>By name, or by path "A/B/C" from a root object.</summary>
		public static GameObject Find(string name) { return Engine.FindActive(name); }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public partial class Component : Object
	{
		internal GameObject go;
		public Component() { go = Engine.constructingGO; }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }
	}

	public partial class Behaviour : Component
	{
		internal bool en = true;
		/// <summary>Setting it runs OnEnable/OnDisable on a MonoBehaviour as Unity does.</summary>
		public bool enabled
		{
			get { return en; }
			set { if (en == value) return; en = value; MonoBehaviour mb = this as MonoBehaviour; if (mb != null) Engine.UpdateEnabled(mb); }
		}
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator it;
		internal MonoBehaviour owner;
		internal string method;
		internal bool done;
		internal Engine.Wait wait;
		internal double until;
		internal object poll;
		internal Coroutine child;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
		internal long seq;
		internal int frame, fixedStep;
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (!Engine.CanRun(this, methodName)) return null;
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started! (" + GetType().Name + ")");
				return null;
			}
			object it = Engine.Call(this, m, value, false);
			return it == null ? null : Engine.StartRoutine(this, (IEnumerator)it, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopRoutines(c => c.owner == this && ReferenceEquals(c.it, routine)); }
		public void StopCoroutine(string methodName) { Engine.StopRoutines(c => c.owner == this && c.method == methodName); }
		public void StopCoroutine(Coroutine routine) { Engine.StopRoutines(c => ReferenceEquals(c, routine)); }
		public void StopAllCoroutines() { Engine.StopRoutines(c => c.owner == this); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public partial class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = new Vector3(1f, 1f, 1f);
		internal Quaternion lr = Quaternion.identity;

		public Transform parent { get { return par; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) { Engine.Reparent(this, p, worldPositionStays); }
		public Transform root { get { Transform t = this; while (!ReferenceEquals(t.par, null)) t = t.par; return t; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		/// <summary>Child by name or relative path "a/b".</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string seg in n.Split('/'))
			{
				if (seg.Length == 0) continue;
				Transform hit = null;
				foreach (Transform k in t.kids) if (k.go.nm == seg) { hit = k; break; }
				if (hit == null) return null;
				t = hit;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		/// <summary>
		/// Walks a copy of the child list, so children reparented during a foreach don't change the
		/// loop; Unity's enumerator reads the live list by index.
		/// </summary>
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			get { return ReferenceEquals(par, null) ? lp : par.TransformPoint(lp); }
			set { lp = ReferenceEquals(par, null) ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(par, null) ? lr : Engine.Mul(par.rotation, lr); }
			set { lr = ReferenceEquals(par, null) ? value : Engine.Mul(Quaternion.Inverse(par.rotation), value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the scales axis by axis and ignores every rotation in between; Unity derives
		/// it from the world matrix. For a parent of scale (2, 1, 1) and a child turned 90° about z
		/// with scale one, Unity gives about (1, 2, 1) and this stub (2, 1, 1).
		/// </summary>
		public Vector3 lossyScale { get { return ReferenceEquals(par, null) ? ls : Engine.Scale(par.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lr * Engine.Scale(ls, p) + lp;
			return ReferenceEquals(par, null) ? v : par.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = ReferenceEquals(par, null) ? p : par.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(lr) * (q - lp);
			return new Vector3(Engine.Div(v.x, ls.x), Engine.Div(v.y, ls.y), Engine.Div(v.z, ls.z));
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (Vector3.Dot(d, d) > 1e-12f) rotation = Quaternion.LookRotation(d);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void Rotate(Vector3 eulerAngles) { lr = Engine.Mul(lr, Quaternion.Euler(eulerAngles)); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = Engine.Mul(q, rotation);
		}
	}
}
