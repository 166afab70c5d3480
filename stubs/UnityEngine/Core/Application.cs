// Stand-in for Unity's Application: platform and language are settings (env UNITY_PLATFORM, UNITY_LANGUAGE);
// LoadLevel loads a placeholder scene at the end of the frame; Quit asks the host to stop.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Unknown = 42 }

	public static class Application
	{
		public static RuntimePlatform platform = Setting("UNITY_PLATFORM", RuntimePlatform.WindowsEditor);
		public static SystemLanguage systemLanguage = Setting("UNITY_LANGUAGE", SystemLanguage.English);
		public static int targetFrameRate = -1;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Loads Assets/Scenes/name.txt at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }

		static T Setting<T>(string env, T fallback) where T : struct
		{
			string v = Environment.GetEnvironmentVariable(env);
			T r;
			if (string.IsNullOrEmpty(v)) return fallback;
			if (Enum.TryParse(v, true, out r)) return r;
			Console.Error.WriteLine(env + "=" + v + " is not a known value; using " + fallback);
			return fallback;
		}
	}
}
