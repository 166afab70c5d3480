// Stand-in for Unity's Animator and legacy Animation (with their states, controllers, clips and events). No clips
// are played and no clip events fire: they store the parameters and the state asked for. A state's time runs on
// game time (Time.time) from when it was asked for, and a state lasts 1 second (or its clip's length), so
// normalizedTime reaches 1 one second after Play: that is when a state "finishes" here. A controller (a placeholder
// asset) may name, for an integer parameter's values, the state its transitions lead to: setting the parameter to
// such a value asks for that state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class RuntimeAnimatorController : Object
	{
		/// <summary>The integer parameter the transitions test, and "value=state" for each transition.</summary>
		public string parameter;
		public string[] states = new string[0];

		internal string StateFor(string name, int value)
		{
			if (name != parameter) return null;
			foreach (string s in states)
				if (s.StartsWith(value + "=", StringComparison.Ordinal)) return s.Substring(s.IndexOf('=') + 1);
			return null;
		}
	}
	public partial class AnimatorOverrideController : RuntimeAnimatorController { }

	public struct AnimatorStateInfo
	{
		readonly string state;
		readonly float time;
		public AnimatorStateInfo(string state, float normalizedTime) { this.state = state; time = normalizedTime; }
		public float normalizedTime { get { return time; } }
		/// <summary>True for the state's full name ("Base Layer.Walk") or its short name ("Walk").</summary>
		public bool IsName(string name)
		{
			if (string.IsNullOrEmpty(state) || name == null) return false;
			return name == state || state.EndsWith("." + name, StringComparison.Ordinal) || name.EndsWith("." + state, StringComparison.Ordinal);
		}
	}

	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		string state;
		float stateStart;

		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public bool applyRootMotion;
		public Vector3 lookAtPosition;
		public float[] lookAtWeights = new float[5];

		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetInteger(string name, int value)
		{
			ints[name] = value;
			string next = runtimeAnimatorController == null ? null : runtimeAnimatorController.StateFor(name, value);
			if (next != null && next != state) Play(next);
		}
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

		public void Play(string stateName) { state = stateName; stateStart = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state, state == null ? 0f : (Time.time - stateStart) / 1f);
		}

		/// <summary>No root motion is animated: the object does not move by itself.</summary>
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public Quaternion rootRotation { get { return transform.rotation; } }
		public void SetLookAtPosition(Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight)
		{
			lookAtWeights = new[] { weight, bodyWeight, headWeight, eyesWeight, clampWeight };
		}

		/// <summary>A stable id for a name (FNV-1a).</summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) { h ^= c; h *= 16777619; }
			return unchecked((int)h);
		}
	}

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public partial class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The state named so (made on first use: no clip list exists here).</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(name);
				return s;
			}
		}

		/// <summary>Starts the state from its beginning and stops the others.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			foreach (AnimationState o in states.Values) o.playing = false;
			s.Begin();
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		/// <summary>Nothing blends and nothing is left to complete: the state starts now.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { Play(animation); return this[animation]; }
	}

	public partial class AnimationState
	{
		internal bool playing;
		float startTime, startNorm;

		public AnimationState(string name) { this.name = name; }
		public readonly string name;
		public float speed = 1f;
		public AnimationClip clip;
		public float length { get { return clip != null && clip.length > 0f ? clip.length : 1f; } }

		public float normalizedTime
		{
			get { return playing ? startNorm + (Time.time - startTime) * speed / length : startNorm; }
			set { startNorm = value; startTime = Time.time; }
		}

		internal void Begin() { playing = true; startNorm = 0f; startTime = Time.time; }
	}

	public partial class AnimationClip : Object
	{
		readonly List<AnimationEvent> added = new List<AnimationEvent>();
		public float length = 1f;
		/// <summary>Stored; never fired (no clip plays).</summary>
		public void AddEvent(AnimationEvent evt) { added.Add(evt); }
		public AnimationEvent[] events { get { return added.ToArray(); } }
	}

	public partial class AnimationEvent
	{
		public string functionName;
		public int intParameter;
		public float floatParameter;
		public string stringParameter;
		public float time;
	}
}
