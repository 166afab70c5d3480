// Stand-in for Unity's coroutine and Invoke scheduling (MonoBehaviour.StartCoroutine, Invoke, InvokeRepeating).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Fixed, Nested, Poll }
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static long stepSeq;
		static int fixedSteps;

		internal static bool CanRun(MonoBehaviour mb, string what)
		{
			if (mb.IsDestroyed || ReferenceEquals(mb.go, null) || !mb.go.inScene || !mb.go.activeH)
			{
				Debug.LogError("Coroutine '" + what + "' couldn't be started because the game object '" + mb.name + "' is inactive!");
				return false;
			}
			return true;
		}

		/// <summary>Starts a coroutine and runs its first step now, as Unity does.</summary>
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator it, string method)
		{
			if (it == null) { Debug.LogError("StartCoroutine: the routine is null"); return null; }
			if (!CanRun(mb, method ?? it.GetType().Name)) return null;
			Coroutine co = new Coroutine { it = it, owner = mb, method = method };
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.seq = ++stepSeq;
			co.frame = Time.frameCount;
			co.fixedStep = fixedSteps;
			bool more;
			try { more = co.it.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.done) return;
			if (!more) { Finish(co); return; }
			object y = co.it.Current;
			co.wait = Wait.NextFrame;
			co.child = null;
			co.poll = null;
			if (y is WaitForSeconds) { co.wait = Wait.Seconds; co.until = Time.timeD + ((WaitForSeconds)y).seconds; }
			else if (y is WaitForEndOfFrame) co.wait = Wait.EndOfFrame;
			else if (y is WaitForFixedUpdate) co.wait = Wait.Fixed;
			else if (y is Coroutine) WaitFor(co, (Coroutine)y);
			else if (y is IEnumerator) WaitFor(co, StartRoutine(co.owner, (IEnumerator)y, null));
			else if (y != null && DoneCheck(y.GetType()) != null) { co.wait = Wait.Poll; co.poll = y; }
		}

		static void WaitFor(Coroutine co, Coroutine child)
		{
			if (child == null || child.done) return;
			co.wait = Wait.Nested;
			co.child = child;
			child.waiters.Add(co);
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			Coroutine[] ws = co.waiters.ToArray();
			co.waiters.Clear();
			foreach (Coroutine w in ws)
				if (!w.done && w.wait == Wait.Nested && ReferenceEquals(w.child, co) && Alive(w)) Step(w);
		}

		static bool Alive(Coroutine co)
		{
			MonoBehaviour mb = co.owner;
			if (mb.IsDestroyed || ReferenceEquals(mb.go, null) || !mb.go.activeH) { co.done = true; return false; }
			return true;
		}

		internal static void StopRoutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine co in routines) if (!co.done && which(co)) co.done = true;
		}

		/// <summary>Resumes, in start order, every coroutine that is ready in this phase (not those stepped during it).</summary>
		static void RunRoutines(Func<Coroutine, bool> ready)
		{
			routines.RemoveAll(c => c.done);
			if (routines.Count == 0) return;
			Coroutine[] snap = routines.ToArray();
			long[] seqs = new long[snap.Length];
			for (int i = 0; i < snap.Length; i++) seqs[i] = snap[i].seq;
			for (int i = 0; i < snap.Length; i++)
			{
				Coroutine co = snap[i];
				if (co.done || co.seq != seqs[i] || !ready(co)) continue;
				if (Alive(co)) Step(co);
			}
		}

		static bool ReadyAfterUpdate(Coroutine co)
		{
			if (co.frame >= Time.frameCount) return false;
			switch (co.wait)
			{
				case Wait.NextFrame: return true;
				case Wait.Seconds: return Time.timeD + 1e-6 >= co.until;
				case Wait.Poll: return DoneCheck(co.poll.GetType())(co.poll);
				default: return false;
			}
		}

		static readonly Dictionary<Type, Func<object, bool>> doneChecks = new Dictionary<Type, Func<object, bool>>();

		/// <summary>For a yielded object with a public bool isDone (the WWW stand-in): a check, else null.</summary>
		static Func<object, bool> DoneCheck(Type t)
		{
			Func<object, bool> f;
			if (doneChecks.TryGetValue(t, out f)) return f;
			PropertyInfo p = t.GetProperty("isDone", BindingFlags.Public | BindingFlags.Instance);
			FieldInfo fi = t.GetField("isDone", BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.PropertyType == typeof(bool)) f = o => (bool)p.GetValue(o);
			else if (fi != null && fi.FieldType == typeof(bool)) f = o => (bool)fi.GetValue(o);
			return doneChecks[t] = f;
		}

		// ---- Invoke ----
		internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public double time; public float rate; public bool dead; }
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate)
		{
			if (mb.IsDestroyed) return;
			invokes.Add(new InvokeEntry { owner = mb, method = method, time = Time.timeD + delay, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			foreach (InvokeEntry e in invokes) if (e.owner == mb && (method == null || e.method == method)) e.dead = true;
		}

		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			foreach (InvokeEntry e in invokes) if (!e.dead && e.owner == mb && e.method == method) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				for (int guard = 0; !e.dead && Time.timeD + 1e-6 >= e.time && guard < 100; guard++)
				{
					if (e.rate > 0f) e.time += e.rate; else e.dead = true;
					if (e.owner.IsDestroyed) { e.dead = true; break; }
					MethodInfo m = FindMethod(e.owner.GetType(), e.method, null);
					if (m == null || m.GetParameters().Length != 0)
						Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					else Call(e.owner, m, null, false);
				}
			}
			invokes.RemoveAll(e => e.dead);
		}
	}
}
