// Stand-in for Unity's Time: a fixed game-time step per Engine.Frame(), scaled by timeScale; the real clock for realtimeSinceStartup.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, fixedD, levelStart;
		internal static bool inFixed;
		static float dt, udt;
		static Stopwatch clock = Stopwatch.StartNew();

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } }
		public static float unscaledDeltaTime { get { return udt; } }
		/// <summary>
		/// Unlike Unity, which smooths deltaTime over recent frames, this stub returns the current
		/// frame's scaled step unchanged.
		/// </summary>
		public static float smoothDeltaTime { get { return dt; } }
		public static float time { get { return (float)(inFixed ? fixedD : timeD); } }
		public static float fixedTime { get { return (float)fixedD; } }
		public static float timeSinceLevelLoad { get { return (float)(timeD - levelStart); } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame(float step)
		{
			frameCount++;
			udt = step;
			dt = step * timeScale;
			timeD += dt;
		}

		internal static void Reset()
		{
			timeD = fixedD = levelStart = 0;
			dt = udt = 0f;
			inFixed = false;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
			clock = Stopwatch.StartNew();
		}
	}
}
