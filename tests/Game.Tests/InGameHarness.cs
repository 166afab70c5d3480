using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>A level started from the lobby by the player's own taps, played through the in-game HUD.</summary>
public abstract class InGameTest : LobbyTest
{
	protected const string World = "Map/InGame/World/";
	protected const string Anchor = World + "Inui/tk2dCamera/Anchor/";
	protected const string Result = World + "Inui/ResultInui/Mission/";
	protected const string Banner = World + "Inui/MissionResultInui/";
	protected const string Life = World + "dynamicObject/zombieBase/life";
	protected const string MapUI = "Lobby/MapUIRoot/main/World/";

	/// <summary>A new account, logged in on the lobby.</summary>
	protected static void LogIn()
	{
		CreateAccount("player1", "secret1", "secret1");
		WaitForLobby();
	}

	/// <summary>Stage 1-8 of the first group: the icon's ring (unless open), stage, MissionWindow's GameReady, ReadyWindow's GameStart
	/// (first tapping readyTaps, ReadyWindow paths such as "Items2/1" for a booster).</summary>
	protected static void StartStage(int stage, params string[] readyTaps)
	{
		OpenReadyWindow(stage);
		GameStart(readyTaps);
	}

	/// <summary>Stage 1-8 of the first group up to its ReadyWindow: the icon's ring (unless open), stage, MissionWindow's GameReady.</summary>
	protected static void OpenReadyWindow(int stage)
	{
		// The ring stays open in the lobby a level returns to; a second tap on its icon would close it.
		if (!Shown(MapUI + "Small/Actor/1/prefSicon_8/stage")) Tap(MapUI + "Small/Actor/1/prefSicon_8");
		Tap(MapUI + "Small/Actor/1/prefSicon_8/stage/" + stage);
		RunUntil(() => Shown("Lobby/MenuUIRoot/MissionWindow/GameReady"));
		Tap("Lobby/MenuUIRoot/MissionWindow/GameReady");
		RunUntil(() => Shown("Lobby/MenuUIRoot/ReadyWindow/GameStart"));
	}

	/// <summary>The raid: the map's raid icon, RaidMissionWindow's GameReady, ReadyWindow's GameStart.</summary>
	protected static void StartRaid(params string[] readyTaps)
	{
		Tap(MapUI + "Small/Raid/1");
		RunUntil(() => Shown("Lobby/MenuUIRoot/RaidMissionWindow/GameReady"));
		Tap("Lobby/MenuUIRoot/RaidMissionWindow/GameReady");
		GameStart(readyTaps);
	}

	static void GameStart(string[] readyTaps)
	{
		RunUntil(() => Shown("Lobby/MenuUIRoot/ReadyWindow/GameStart"));
		foreach (string t in readyTaps) Tap("Lobby/MenuUIRoot/ReadyWindow/" + t);
		Tap("Lobby/MenuUIRoot/ReadyWindow/GameStart");
		RunUntil(() => Manager != null);
	}

	/// <summary>The text shown at path: an NGUI label, a tk2d text mesh or a text mesh.</summary>
	protected static string Text(string path)
	{
		GameObject g = Find(path);
		if (g.GetComponent<UILabel>() != null) return g.GetComponent<UILabel>().text;
		if (g.GetComponent<tk2dTextMesh>() != null) return g.GetComponent<tk2dTextMesh>().text;
		return g.GetComponent<TextMesh>().text;
	}

	/// <summary>Clears stages 1..last on the server with the report a won mission's result screen sends (as LobbyManager.OnEnable does).</summary>
	protected static void ClearStages(int last)
	{
		for (int stage = 1; stage <= last; stage++)
		{
			ServerCallMissionClear report = new ServerCallMissionClear { MissionID = stage, ZombieKill = 10, Clear = 1 };
			ServerExtern.ServerMissionClear(report, LobbyServer.ResultGameClear);
			int cleared = stage;
			RunUntil(() => Server.UserData.User.MissionMain == cleared);
		}
	}

	/// <summary>The mode's game manager (CScenarioManager, CSniperManager, CRaidManager), once the level is built.</summary>
	protected static CGameManagerBase Manager
	{
		get
		{
			GameObject w = Engine.FindPath(World.TrimEnd('/'));
			return w != null ? w.GetComponent<CGameManagerBase>() : null;
		}
	}

	/// <summary>The scenario intro walk ends (root motion, which the stand-in lacks), then the mission message plays to GamePlay 2
	/// (and settle seconds more: the first wave is out 1 s into play).</summary>
	protected static void EndIntro(float settle = 1.5f)
	{
		RunGame(() => Shown("ScenarioPlayerView"), 10f);
		Engine.Frame();
		Find("ScenarioPlayerView").SendMessage("OnAnimatorMove", null, SendMessageOptions.RequireReceiver);
		WaitForPlay(settle);
	}

	protected static void WaitForPlay(float settle = 1.5f) { RunGame(() => Manager.GamePlay == 2, 30f); Engine.RunSeconds(settle); }

	/// <summary>Runs game time (frames) until done, or fails after that much game time.</summary>
	protected static void RunGame(Func<bool> done, float seconds = 30f)
	{
		for (float t = 0; !done() && t < seconds; t += Engine.FrameStep) Engine.Frame();
		Assert.True(done(), "not reached in " + seconds + " s of game time");
	}

	/// <summary>The zombies alive on the map: active children of zombieBase/life with health left (a killed one stays
	/// out for its death animation).</summary>
	protected static List<GameObject> Zombies()
	{
		List<GameObject> list = new List<GameObject>();
		GameObject life = Engine.FindPath(Life);
		if (life == null) return list;
		foreach (Transform t in life.transform)
			if (t.gameObject.activeInHierarchy && t.GetComponent<CZombieBase>().Health > 0) list.Add(t.gameObject);
		return list;
	}

	/// <summary>Waits until a wave of zombies is out.</summary>
	protected static List<GameObject> WaitForZombies(int count)
	{
		RunGame(() => Zombies().Count >= count);
		return Zombies();
	}

	/// <summary>The HUD's grenade button, then the thrown grenade lands (its collision): it blows up on the next frame.</summary>
	protected static void ThrowGrenade()
	{
		Tap(Anchor + "Low_R_Anchor/grenade/grenadebg");
		GameObject grenade = null;
		GameObject effect = Find(World + "effect");
		foreach (Transform t in effect.transform)
			if (t.name == "Grenade_Model(Clone)" && t.gameObject.activeInHierarchy) grenade = t.gameObject;
		Assert.True(grenade != null, "no grenade thrown");
		grenade.SendMessage("OnCollisionEnter", null, SendMessageOptions.RequireReceiver);
		Engine.RunSeconds(0.5f);
	}

	/// <summary>The gun in the player's hands (the active CGunBase under the player's weapon base).</summary>
	protected static CGunBase Gun()
	{
		foreach (GameObject g in Engine.AllObjects())
			if (g.activeInHierarchy && g.GetComponent<CGunBase>() != null && Engine.PathOf(g).StartsWith(World + "attachPlayer/")) return g.GetComponent<CGunBase>();
		return null;
	}

	/// <summary>The gun's animation clip event (what the Animator would call): OnEventChangeUpEnd, OnEventReLoadEnd...</summary>
	protected static void GunEvent(string name)
	{
		Gun().SendMessage(name, null, SendMessageOptions.RequireReceiver);
		Engine.Frame();
	}

	/// <summary>Aims the next ray at the collider at path (under the zombie) and presses the editor's fire key A for a frame.</summary>
	protected static void Shoot(GameObject zombie, string collider)
	{
		Transform part = zombie.transform.Find(collider);
		Physics.AimNextRay(part.GetComponent<Collider>(), part.position);
		Input.TapKey(KeyCode.A);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>The zombie's attack lands: the event its attack animation sends.</summary>
	protected static void ZombieHits(GameObject zombie, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			zombie.SendMessage("OnEventAttackEnd", null, SendMessageOptions.RequireReceiver);
			Engine.Frame();
		}
	}

	/// <summary>The first live zombie's attacks land until the player is dead.</summary>
	protected static void PlayerKilled()
	{
		GameObject zombie = WaitForZombies(1)[0];
		for (int i = 0; i < 200 && !Manager.bPlayerDeath; i++) ZombieHits(zombie);
		Assert.True(Manager.bPlayerDeath, "the player survived");
	}

	/// <summary>Waits for the result screen's lobby button, taps it, waits for the lobby's top bar and for the answer to
	/// the mission report the lobby sends (every reward row gives exp).</summary>
	protected static void BackToLobby()
	{
		RunGame(() => Shown(Result + "Button/lobby"), 60f);
		int level = Server.UserData.User.UserLV, exp = Server.UserData.User.UserExp;
		Tap(Result + "Button/lobby");
		RunUntil(() => Shown(TopBar + "Gold/Value") && Engine.FindPath("Map") == null, 30f);
		RunUntil(() => Server.UserData.User.UserLV != level || Server.UserData.User.UserExp != exp);
	}
}
