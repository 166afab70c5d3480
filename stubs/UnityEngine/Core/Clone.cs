// Stand-in for Unity's Object.Instantiate: copies a whole GameObject tree; links into the copied tree are re-pointed to the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.IsDestroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (ReferenceEquals(src, null) && original is Component) src = ((Component)original).go;
			if (ReferenceEquals(src, null))
			{
				// This is a shallow copy of every field, unlike Unity, which copies such an object
				// through serialization so nested data is duplicated and unserialized fields keep
				// the new instance's initial values.
				Object o = (Object)memberwiseClone.Invoke(original, null);
				o.nm = original.nm + "(Clone)";
				return o;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy;
			bool was = building;
			building = true;
			try
			{
				copy = CloneTree(src, null, map, pairs);
				copy.nm = src.nm + "(Clone)";
				copy.tr.lp = place ? position : src.tr.position;
				copy.tr.lr = place ? rotation : src.tr.rotation;
				Dictionary<object, object> seen = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				foreach (KeyValuePair<Component, Component> pr in pairs)
					foreach (FieldInfo f in FieldsOf(pr.Key.GetType()))
					{
						object r;
						// Private fields are copied here too; Unity copies only serialized fields
						// (public or [SerializeField], not [NonSerialized]).
						if (TryCopy(f.GetValue(pr.Key), f.FieldType, map, seen, out r)) f.SetValue(pr.Value, r);
					}
			}
			finally { building = was; }
			if (!building) PlaceInScene(new[] { copy });
			object result;
			return map.TryGetValue(original, out result) ? (Object)result : copy;
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(s.nm);
			g.layer = s.layer;
			g.tag = s.tag;
			g.isStatic = s.isStatic;
			g.self = s.self;
			g.tr.lp = s.tr.lp;
			g.tr.lr = s.tr.lr;
			g.tr.ls = s.tr.ls;
			map[s] = g;
			map[s.tr] = g.tr;
			if (!ReferenceEquals(parent, null)) { g.tr.par = parent; parent.kids.Add(g.tr); }
			g.activeH = g.self && (ReferenceEquals(parent, null) || parent.go.activeH);
			foreach (Component c in s.comps)
			{
				if (c is Transform || c.IsDestroyed) continue;
				Component n = NewComponent(c.GetType(), g);
				if (c is Behaviour) ((Behaviour)n).en = ((Behaviour)c).en;
				g.comps.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform k in s.tr.kids) CloneTree(k.go, g.tr, map, pairs);
			return g;
		}

		/// <summary>Instance fields of the type and its bases, down to (not including) the core classes.</summary>
		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] r;
			if (fieldCache.TryGetValue(type, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral) list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		/// <summary>Unity-serializable-like values are copied (values, strings, links re-pointed into the copy, arrays, List&lt;T&gt;,
		/// the game's [Serializable] classes deeply); anything else (dictionaries, delegates...) keeps the new component's own value.</summary>
		static bool TryCopy(object v, Type declared, Dictionary<object, object> map, Dictionary<object, object> seen, out object r)
		{
			r = v;
			if (typeof(Delegate).IsAssignableFrom(declared)) return false;
			if (v == null) return Copyable(declared);
			Type t = v.GetType();
			if (t.IsValueType || v is string) return true;
			if (v is Object) { object m; if (map.TryGetValue(v, out m)) r = m; return true; }
			if (!Copyable(t)) return false;
			object done;
			if (seen.TryGetValue(v, out done)) { r = done; return true; }
			if (t.IsArray)
			{
				Array src = (Array)v;
				Array a = (Array)src.Clone();
				seen[v] = a;
				Type et = t.GetElementType();
				if (src.Rank == 1 && !et.IsValueType && et != typeof(string))
					for (int i = 0; i < a.Length; i++) { object e; if (TryCopy(src.GetValue(i), et, map, seen, out e)) a.SetValue(e, i); }
				r = a;
				return true;
			}
			if (v is IList && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v, l = (IList)Activator.CreateInstance(t);
				seen[v] = l;
				Type et = t.GetGenericArguments()[0];
				foreach (object x in src) { object e; l.Add(TryCopy(x, et, map, seen, out e) ? e : x); }
				r = l;
				return true;
			}
			object c = memberwiseClone.Invoke(v, null);
			seen[v] = c;
			foreach (FieldInfo f in FieldsOf(t))
			{
				object e;
				if (TryCopy(f.GetValue(v), f.FieldType, map, seen, out e)) f.SetValue(c, e);
			}
			r = c;
			return true;
		}

		static bool Copyable(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray) return true;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return true;
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}
	}
}
