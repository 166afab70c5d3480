// Stand-in for Unity's Debug: messages go to standard output, one line each; DrawLine draws nothing (no renderer).
using System;

namespace UnityEngine
{
	public static partial class Debug
	{
		static readonly object gate = new object();

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		static void Write(string prefix, object message)
		{
			string text = prefix + (message == null ? "Null" : message.ToString());
			lock (gate)
			{
				Console.Out.WriteLine(text);
				Console.Out.Flush();
			}
		}
	}
}
