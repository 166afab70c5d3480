extern alias gameserver;
using System;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>A fresh engine with the server stand-in on a free loopback port; the game's requests reach it.</summary>
public abstract class ServerStandInTest : EngineTest
{
	protected gameserver::GameServer host;

	protected ServerStandInTest()
	{
		host = gameserver::GameServerHost.Start(0);
		WWW.ServerOverride = "http://127.0.0.1:" + host.Port;
	}

	public override void Dispose() { host.Stop(); base.Dispose(); }

	/// <summary>Runs frames (with a little real time for the network) until done, or fails after the timeout.</summary>
	protected static void RunUntil(Func<bool> done, float seconds = 15f)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end)
		{
			Engine.Frame();
			Thread.Sleep(1);
		}
		Assert.True(done(), "not reached in time");
	}

	protected static GameObject Find(string path)
	{
		GameObject go = Engine.FindPath(path);
		Assert.True(go != null, "no object " + path);
		return go;
	}

	protected static bool Shown(string path)
	{
		GameObject go = Engine.FindPath(path);
		return go != null && go.activeInHierarchy;
	}

	protected static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }
}

/// <summary>The first scene as the player starts it: the lobby, its login screen, and the player's taps.</summary>
public abstract class LobbyTest : ServerStandInTest
{
	protected const string Create = "Login/bg/createBase/CenterAnchor/";
	protected const string Menu = "Login/bg/loginBase/RightBottomAnchor/Menu/";
	protected const string TopBar = "Lobby/MenuUIRoot/MainMenu/LobbyTopMenu/Anchor/TopTopAnchor/";
	protected const string Message = "Lobby/MenuUIRoot/WaitPopup/Panel/Label";

	protected LobbyTest()
	{
		// What the game keeps in statics between its scenes: a new run starts with none of another test's.
		MasterData.FromToUserDataInfo = new MasterData.CFromToUserDataInfo();
		MasterData.InGameResourcesOnce = false;
		MasterData.GameClearChecked = false;
		MasterData.MissionData = new ServerCallMissionClear();
		CShaking.DoEnable = false;
		StartGame();
	}

	protected static void StartGame()
	{
		Engine.LoadScene("Lobby");
		// The first frame's start-up hides the login screen until the data table has come.
		Engine.Frame();
		RunUntil(() => Shown("Login/bg/loginBase"));
		Engine.Frame();
	}

	/// <summary>A second run of the game: everything is forgotten but the PlayerPrefs file and the server.</summary>
	protected static void Restart()
	{
		string prefs = PlayerPrefs.FilePath, server = WWW.ServerOverride;
		Engine.Reset();
		PlayerPrefs.Use(prefs);
		WWW.ServerOverride = server;
		StartGame();
	}

	protected static void Tap(string path)
	{
		GameObject go = Find(path);
		Assert.True(go.activeInHierarchy, path + " is not shown");
		Engine.Tap(go);
		Engine.Frame();
	}

	/// <summary>A lobby button (MyButton): its pop-in tween hands it to LobbyManager.DoFinished when it ends.</summary>
	protected static void Press(string path)
	{
		Tap(path);
		Engine.RunSeconds(0.3f);
	}

	protected static void Type(string path, string text) { Find(path).GetComponent<UIInput>().value = text; }

	protected static void WaitForLobby() { RunUntil(() => Shown(TopBar + "Cash/Value")); }

	protected static void CreateAccount(string id, string password, string confirm)
	{
		Tap(Menu + "CreatingIDBtn");
		Type(Create + "idBase/id", id);
		Type(Create + "pwBase/pw", password);
		Type(Create + "rpwBase/pw", confirm);
		Tap(Create + "newIDCreateBtn");
	}

	protected static void LoginWithOtherID(string id, string password)
	{
		Tap(Menu + "OtherIDBtn");
		Type(Create + "idBase/id", id);
		Type(Create + "pwBase/pw", password);
		Tap(Create + "otherIDLoginBtn");
	}

	protected static string StringRow(int stringID) { return Array.Find(Server.DataTable.String, s => s.StringID == stringID).En; }
}
