// Stand-in for Unity's Input, KeyCode, Touch and TouchPhase: answers what the host (player, tests) pressed.
// Host API: PressKey/TapKey (mouse buttons are KeyCode.Mouse0..2).
// The engine calls EndFrame() at the end of every frame (clears the "Down" flags, lets tapped keys go,
// delivers pending plug-in messages) and Reset() from Engine.Reset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static Touch[] touches = new Touch[0];
		static Vector3 mouse;

		// What the game reads.
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// Host side.
		/// <summary>Down this frame, then held.</summary>
		public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
		/// <summary>Down and held for exactly one frame, then released.</summary>
		public static void TapKey(KeyCode key) { PressKey(key); tapped.Add(key); }

		/// <summary>Called by the engine at the end of each frame.</summary>
		public static void EndFrame()
		{
			down.Clear();
			foreach (KeyCode k in tapped) held.Remove(k);
			tapped.Clear();
			AndroidJavaObject.DeliverPending();
		}

		/// <summary>Called by Engine.Reset: forgets input, the aimed ray and undelivered plug-in messages.</summary>
		public static void Reset()
		{
			held.Clear(); down.Clear(); tapped.Clear(); axes.Clear(); buttons.Clear();
			touches = new Touch[0];
			mouse = Vector3.zero;
			Physics.ClearAim();
			AndroidJavaObject.ResetDevice();
		}
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; deltaPosition = Vector2.zero; tapCount = 1; }
	}

	// Unity's numeric values.
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}
}
