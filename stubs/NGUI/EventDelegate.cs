// Stand-in for NGUI's EventDelegate: a callback, or a component and the name of one of its methods with the inspector's arguments, kept in lists that widgets run.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// The inspector form: a component and the name of a method on it (public or private), with the objects
	// the inspector passes as its arguments (none for a method without parameters).
	public MonoBehaviour target;
	public string methodName;
	public Parameter[] parameters;
	[Serializable]
	public class Parameter { public UnityEngine.Object obj; }
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		// A placeholder's reference names the object: when the linked component lacks the method, its siblings are tried.
		MonoBehaviour on = target;
		int argc = parameters == null ? 0 : parameters.Length;
		MethodInfo m = Find(on.GetType(), methodName, argc);
		if (m == null)
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
				if ((m = Find(mb.GetType(), methodName, argc)) != null) { on = mb; break; }
		if (m == null) { Debug.LogError("EventDelegate: no method " + target.GetType().Name + "." + methodName + " with " + argc + " arguments"); return false; }
		object[] args = argc == 0 ? null : Array.ConvertAll(parameters, a => (object)a.obj);
		try { m.Invoke(on, args); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	static MethodInfo Find(Type type, string name, int argc)
	{
		for (Type t = type; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.GetParameters().Length == argc) return m;
		return null;
	}

	bool Matches(Callback call)
	{
		if (mCallback != null) return mCallback.Equals(call);
		return call != null && ReferenceEquals(call.Target, target) && call.Method.Name == methodName;
	}

	public override string ToString()
	{
		if (mCallback != null) return (mCallback.Target != null ? mCallback.Target.GetType().Name + "." : "") + mCallback.Method.Name;
		return target != null ? target.GetType().Name + "." + methodName : "[empty]";
	}

	// Runs every valid delegate of the list, in order, on a snapshot (a callback may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Matches(callback)) return d;
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d == ev || (d != null && d.mCallback == null && ev.mCallback == null && d.target == ev.target && d.methodName == ev.methodName)) return;
		list.Add(ev);
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		if (callback != null) list.Add(new EventDelegate(callback));
	}

	public static void Set(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return;
		list.Clear();
		if (ev != null) list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
}
