// The start: does what the Unity player would do for the game and no more. It sets the engine stand-in's
// settings, loads the first scene's placeholder, runs frames paced to real time, and delivers input from its
// command line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	const string FirstScene = "Lobby";
	const string Usage =
@"usage: Player [--prefs FILE] [--server URL] [--platform NAME] COMMAND...
  --prefs FILE     PlayerPrefs file (env UNITY_PLAYERPREFS; default ./player-prefs.txt)
  --server URL     game server address (env UNITY_SERVER_URL; default http://127.0.0.1:5000)
  --platform NAME  Application.platform (env UNITY_PLATFORM; default WindowsEditor)
commands, run in order:
  wait N                 run frames for N seconds
  tap PATH               tap an object (NGUI: OnPress, OnClick)
  type PATH TEXT         set the UIInput at PATH to TEXT
  key NAME               press a KeyCode for one frame
  send PATH MESSAGE [ARG]  SendMessage to an object (ARG: number, true/false, an object's path, or text)
  aim PATH               aim the next ray at that object's collider
  show                   print every active label and text mesh with its path
  quit                   stop here";

	static readonly HashSet<string> Commands = new HashSet<string> { "wait", "tap", "type", "key", "send", "aim", "show", "quit" };

	/// <summary>
	/// Exit codes: 0 when the commands run out or on quit, 1 when the scene lacks what a command
	/// needs (Error, on standard output), 2 for a bad command line (Fail, on standard error).
	/// </summary>
	public static int Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
		string server = Environment.GetEnvironmentVariable("UNITY_SERVER_URL");
		int i = 0;
		// Options are read only before the first command, and each takes one value, so i steps by
		// 2. A word starting with "--" after a command is rejected as an unknown command.
		for (; i < args.Length && args[i].StartsWith("--"); i += 2)
		{
			if (args[i] == "--help") { Console.Out.WriteLine(Usage); return 0; }
			if (i + 1 >= args.Length) return Fail(args[i] + ": missing value\n" + Usage);
			string v = args[i + 1];
			switch (args[i])
			{
			case "--prefs": prefs = v; break;
			case "--server": server = v; break;
			case "--platform":
				RuntimePlatform p;
				if (!Enum.TryParse(v, true, out p)) return Fail("unknown platform " + v);
				Application.platform = p;
				break;
			default: return Fail("unknown option " + args[i] + "\n" + Usage);
			}
		}
		// A command-line option replaces the environment value, and an empty value counts as
		// unset. Both settings are in place before the first scene loads.
		PlayerPrefs.Use(string.IsNullOrEmpty(prefs) ? "player-prefs.txt" : prefs);
		WWW.ServerOverride = string.IsNullOrEmpty(server) ? "http://127.0.0.1:5000" : server;

		Engine.LoadScene(FirstScene);
		// When the game asks to quit, the remaining commands are dropped and the exit code is 0.
		while (i < args.Length && !Engine.QuitRequested)
		{
			string cmd = args[i++];
			if (!Commands.Contains(cmd)) return Fail("unknown command '" + cmd + "'\n" + Usage);
			// This is the count of required arguments: type and send take 2, show and quit take 0,
			// and the rest take 1. For "send Btn OnClick 3", a is Btn and b is OnClick, and the 3
			// is picked up later as the optional ARG.
			int need = cmd == "type" || cmd == "send" ? 2 : cmd == "show" || cmd == "quit" ? 0 : 1;
			if (i + need > args.Length) return Fail(cmd + ": missing argument\n" + Usage);
			string a = need > 0 ? args[i] : null, b = need > 1 ? args[i + 1] : null;
			i += need;
			switch (cmd)
			{
			case "wait":
				float s;
				if (!float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) return Fail("wait: not a number: " + a);
				Run(s);
				break;
			case "tap":
				GameObject tapped = Find(a, cmd);
				// Find has already printed why, so only the exit code remains.
				if (tapped == null) return 1;
				// Find has refused a missing or inactive object: a tap still refused met a collider that is off.
				if (!Engine.Tap(tapped)) return Error("tap: " + a + " has its collider off");
				break;
			case "type":
				GameObject field = Find(a, cmd);
				if (field == null) return 1;
				UIInput input = field.GetComponent<UIInput>();
				if (input == null) return Error("type: " + a + " has no UIInput");
				input.value = b;
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(a, true, out key)) return Fail("key: unknown KeyCode " + a);
				Input.TapKey(key);
				// With one FrameStep, Run computes ceil(1 - 1e-4) = 1, so the key is held for
				// exactly one frame.
				Run(Engine.FrameStep);
				break;
			case "send":
				GameObject to = Find(a, cmd);
				if (to == null) return 1;
				object arg = null;
				// The optional ARG is taken only when the next word is not a command name, so an
				// ARG spelled like a command runs as that command instead.
				if (i < args.Length && !Commands.Contains(args[i])) arg = Arg(args[i++]);
				to.SendMessage(b, arg, SendMessageOptions.RequireReceiver);
				break;
			case "aim":
				GameObject aimed = Find(a, cmd);
				if (aimed == null) return 1;
				Collider col = aimed.GetComponent<Collider>();
				if (col == null) return Error("aim: " + a + " has no collider");
				Physics.AimNextRay(col, aimed.transform.position);
				break;
			case "show":
				Show();
				break;
			case "quit":
				return 0;
			}
		}
		return 0;
	}

	// Frames of Engine.FrameStep game time, each taking about as long on the wall clock: replies from the
	// server arrive in real time.
	static void Run(float seconds)
	{
		// The 1e-4 keeps a quotient that rounding leaves just above a whole number, such as
		// 50.00001, from adding a frame. A wait of zero or less runs no frames.
		int n = (int)Math.Ceiling(seconds / Engine.FrameStep - 1e-4);
		Stopwatch clock = Stopwatch.StartNew();
		for (int f = 1; f <= n && !Engine.QuitRequested; f++)
		{
			Engine.Frame();
			// Frame f should end f * FrameStep seconds after the start, so the loop sleeps off any
			// lead. When frames run slow it does not sleep, and later frames catch up back to
			// back.
			int ahead = (int)(f * Engine.FrameStep * 1000f - clock.ElapsedMilliseconds);
			if (ahead > 0) Thread.Sleep(ahead);
		}
	}

	// An object by path; inactive ones are found too, to say so.
	static GameObject Find(string path, string cmd)
	{
		// Both a missing and an inactive object print a message and give null.
		GameObject g = Engine.FindPath(path);
		if (g == null) Error(cmd + ": no object at " + path);
		else if (!g.activeInHierarchy) { Error(cmd + ": " + path + " is inactive"); g = null; }
		return g;
	}

	static object Arg(string s)
	{
		int n;
		float f;
		bool b;
		// Ints are tried before floats, so "3" arrives as an int and "2.5" as a float.
		// bool.TryParse ignores case. A found path gives the GameObject, and anything else stays
		// text.
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse(s, out b)) return b;
		GameObject g = Engine.FindPath(s);
		return g != null ? (object)g : s;
	}

	// The screen: the text of every active label and text mesh.
	static void Show()
	{
		Console.Out.WriteLine("--- screen ---");
		foreach (GameObject g in Engine.AllObjects())
		{
			if (!g.activeInHierarchy) continue;
			foreach (Component c in g.GetComponents<Component>())
			{
				string text = c is UILabel ? ((UILabel)c).text : c is tk2dTextMesh ? ((tk2dTextMesh)c).text : c is TextMesh ? ((TextMesh)c).text : null;
				// A disabled Behaviour is skipped, and a text component that is not a Behaviour
				// always shows. Newlines are escaped so each entry stays on one line.
				if (text != null && (!(c is Behaviour) || ((Behaviour)c).enabled))
					Console.Out.WriteLine(Engine.PathOf(g) + ": " + text.Replace("\n", "\\n"));
			}
		}
		Console.Out.WriteLine("--------------");
		// Show and Error flush standard output so their lines reach a reading pipe at once.
		Console.Out.Flush();
	}

	static int Error(string message)
	{
		Console.Out.WriteLine("player: " + message);
		Console.Out.Flush();
		return 1;
	}

	static int Fail(string message)
	{
		// Fail is for usage problems: the message goes to standard error and the exit code is 2.
		Console.Error.WriteLine(message);
		return 2;
	}
}
