/*
 * Plays levels end to end from a logged-in lobby. A stage is started and its intro ended, then the
 * test drives the game with grenades, head shots, zombie hits and the player's death, reading HUD,
 * banner and result labels by path. After BackToLobby, each test checks what the server's answer
 * changed: gold on the top bar, mission progress, experience and item stock. Count and Dropped
 * work together for item stock, which is expected to be the start count minus uses plus what
 * MasterData says was dropped, so drops need not be fixed. SniperShot paces shots on the real
 * clock, and InGameSound reads a private SoundManager field by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The in-game jobs: a level from the lobby's GameStart through its mission to the result and back.</summary>
public class MissionTests : InGameTest
{
	/// <summary>
	/// The mission counter reads n/10 for a kill mission and a minutes:seconds clock for a time
	/// mission, which Seconds parses.
	/// </summary>
	const string KillValue = Anchor + "Mid_C_Anchor/timeorkillGuard/mission/missionValue";
	/// <summary>
	/// Bone path to the head collider inside a zombie; shooting it counts as a head shot.
	/// </summary>
	const string HeadColl = "Bip01/Pelvis/Spine/Spine1/Neck/HeadBone/HeadColl";

	[Fact]
	public void AKillMissionWonByGrenadesShowsItsResultPaysItsRewardAndOpensTheNextStage()
	{
		LogIn();
		StartStage(1);
		EndIntro();
		Assert.Equal("Mission name: Kill 10 zombies", Text(Anchor + "Mid_C_Anchor/timeorkillGuard/missionName"));
		Assert.Equal("0/10", Text(KillValue));
		// The first wave is five zombies, all cloned from the same prefab.
		Assert.All(WaitForZombies(5), z => Assert.Equal("900100(Clone)", z.name));
		ThrowGrenade();
		// One grenade kills all five, so the counter moves by five and the grenade count falls
		// from 3 to 2.
		Assert.Equal("5/10", Text(KillValue));
		Assert.Equal("2", Text(Anchor + "Low_R_Anchor/grenade/grenadebg/grenadeText"));
		WaitForZombies(5);
		ThrowGrenade();
		RunGame(() => Shown(Banner + "InGameGoalCompleteName"));
		Assert.Equal("Goal complete", Text(Banner + "InGameGoalCompleteName"));
		RunGame(() => Shown(Banner + "Banner/InGameMissionCompleteName"));
		Assert.Equal("Mission complete", Text(Banner + "Banner/InGameMissionCompleteName"));
		RunGame(() => Shown(Result + "Button/lobby"));
		// Row 2 reads 0 here and 10 in the sniper's head-shot run. Row 4 is the 300 reward, which
		// the money total repeats.
		Assert.Equal("10", Text(Result + "Info/1/won/value"));
		Assert.Equal("0", Text(Result + "Info/2/won/value"));
		Assert.Equal("300", Text(Result + "Info/4/won1/value"));
		Assert.Equal("300", Text(Result + "GetMoney/result/GetMoneyText"));
		int drops = MasterData.FromToUserDataInfo.DropItemID.Count;
		// Drop icons are shown only for as many slots as the drop list holds. For example, 2 drops
		// shows slots 0 and 1 and hides slot 2.
		for (int i = 0; i < 3; i++) Assert.Equal(i < drops, Shown(Result + "Info/5/" + i + "/icon"));
		BackToLobby();
		// 5,000 starting gold plus the 300 reward.
		RunUntil(() => Label(TopBar + "Gold/Value") == "5,300");
		Assert.Equal(1, Server.UserData.User.MissionMain);
		// Clearing stage 1 unlocks stage 2 on the map.
		Assert.False(Shown(MapUI + "Small/Actor/1/prefSicon_8/stage/2/icon/lock"));
		Assert.Equal(40, Server.UserData.User.UserExp);
		// Three grenades at the start, two thrown, plus any of the same item that dropped.
		Assert.Equal(3 - 2 + Dropped(700003), Count(700003));
	}

	[Fact]
	public void ATimeMissionRunsOutIntoSuccessWhileWavesKeepComing()
	{
		LogIn();
		ClearStages(2);
		StartStage(3);
		EndIntro();
		Assert.Equal(5, WaitForZombies(5).Count);
		// Here the counter is a countdown clock. After 20 s it has dropped by 19 to 21 seconds, a
		// second either way, and a second wave has brought the total to ten zombies.
		int left = Seconds(Text(KillValue));
		Engine.RunSeconds(20f);
		Assert.Equal(10, Zombies().Count);
		Assert.InRange(left - Seconds(Text(KillValue)), 19, 21);
		// The time mission succeeds by running out, so up to 80 s of play are allowed for its
		// banner.
		RunGame(() => Shown(Banner + "Banner/InGameMissionCompleteName"), 80f);
		RunGame(() => Shown(Result + "Button/lobby"));
		Assert.Equal("500", Text(Result + "Info/4/won1/value"));
	}

	[Fact]
	public void AKillAndTimeMissionShowsItsNameOnItsOwnPanel()
	{
		LogIn();
		ClearStages(3);
		StartStage(4);
		EndIntro();
		// A mission with both kill and time goals uses timekillGuard rather than timeorkillGuard.
		Assert.True(Shown(Anchor + "Mid_C_Anchor/timekillGuard"));
		Assert.Equal(StringRow(400004), Text(Anchor + "Mid_C_Anchor/timekillGuard/missionName"));
	}

	// The account's stock of an item as the server last answered, and how many of it the mission dropped.
	static int Count(int item) { return Array.Find(Server.UserData.ItemList, it => it.ItemID == item).Count; }
	static int Dropped(int item) { return MasterData.FromToUserDataInfo.DropItemID.FindAll(d => d == item).Count; }

	/// <summary>
	/// For example, "1:05" gives 1*60 + 5 = 65.
	/// </summary>
	static int Seconds(string clock) { string[] ms = clock.Split(':'); return int.Parse(ms[0]) * 60 + int.Parse(ms[1]); }

	[Fact]
	public void TheSniperKillsByHeadShotsReloadsWithItsOwnGunsSoundAndIsPaidForThemReportingOnlyItsOwnItems()
	{
		LogIn();
		// A scenario mission before it reports the grenade it used.
		StartStage(1);
		EndIntro();
		// One grenade, then death ends the stage, so its report carries one item use.
		ThrowGrenade();
		PlayerKilled();
		BackToLobby();
		Assert.Equal(1, Server.UserData.AccumulateUser.UserItemUseCount);
		ClearStages(5);
		StartStage(6);
		WaitForPlay();
		// Stage 6 equips gun 109000. Its OnEventChangeUpEnd event is raised by hand, as its
		// animation would, before the first shot.
		Assert.Equal(109000, Manager.GunData().Id);
		GunEvent("OnEventChangeUpEnd");
		// Stage 6 defends an object, so its counter sits under objectTimeorKillGuard.
		string value = Anchor + "Mid_C_Anchor/objectTimeorKillGuard/mission/missionValue";
		for (int shot = 1; shot <= 5; shot++) SniperShot();
		Assert.Equal("5/10", Text(value));
		// Five shots empty the magazine.
		Assert.Equal(0, Gun().GetBulletCount());
		// A asks for a reload. The sound at index 40 is playing, and the one at 47 has never been
		// created.
		Input.TapKey(KeyCode.A);
		Engine.Frame();
		Assert.True(InGameSound(40) != null && InGameSound(40).isPlaying);
		Assert.Null(InGameSound(47));
		GunEvent("OnEventReLoadEnd");
		// Ending the reload event refills all five bullets.
		Assert.Equal(5, Gun().GetBulletCount());
		for (int shot = 1; shot <= 5; shot++) SniperShot();
		RunGame(() => Shown(Result + "Button/lobby"));
		Assert.Equal("10", Text(Result + "Info/2/won/value"));
		Assert.Equal("100", Text(Result + "Info/3/won/value"));
		Assert.Equal("800", Text(Result + "Info/4/won1/value"));
		// The money total is the 800 reward plus the 100 on row 3.
		Assert.Equal("900", Text(Result + "GetMoney/result/GetMoneyText"));
		BackToLobby();
		RunUntil(() => Label(TopBar + "Gold/Value") == "8,460");
		// Still 1, because this run's report carried no item use of its own.
		Assert.Equal(1, Server.UserData.AccumulateUser.UserItemUseCount);
	}

	// One head shot at the first live zombie; the gun's next shot waits for its fire interval on the real clock, and a
	// shot right after a reload request for its 0.02 s lockout.
	static void SniperShot()
	{
		Thread.Sleep(25);
		Shoot(WaitForZombies(1)[0], HeadColl);
		Thread.Sleep(500);
	}

	static AudioSource InGameSound(int index)
	{
		// The source SoundManager made for that sound on its first play (null: never played).
		AudioSource[] sources = (AudioSource[])typeof(SoundManager).GetField("InGameSources",
			System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(SoundManager.instace);
		// Slots stay null until their sound first plays.
		return sources[index];
	}

	[Fact]
	public void TheRaidGoesRoundAfterRoundAndReportsItemsUsedThenBoosters()
	{
		LogIn();
		StartRaid("Items2/1");
		WaitForPlay();
		Assert.Equal("Round 1", Text(Anchor + "RaidInui/round/Text"));
		WaitForZombies(10);
		ThrowGrenade();
		Assert.Equal("200", Text(Anchor + "RaidInui/Score/text"));
		RunGame(() => Text(Anchor + "RaidInui/round/Text") == "Round 2");
		// Each round adds five zombies: 10, 15, 20, then 25.
		Assert.Equal(15, WaitForZombies(15).Count);
		ThrowGrenade();
		WaitForZombies(20);
		ThrowGrenade();
		RunGame(() => Text(Anchor + "RaidInui/round/Text") == "Round 4");
		Assert.Equal(25, WaitForZombies(25).Count);
		PlayerKilled();
		RunGame(() => Shown(Banner + "Banner/InGameMissionFallName"));
		// The used-item list reports 700003 before 700005.
		Assert.Equal(new[] { 700003, 700005 }, Array.ConvertAll(MasterData.MissionData.UseItemList, u => u.ItemID));
		BackToLobby();
		// For each item, the start count minus what was used plus what dropped: 3 - 3 for 700003
		// and 1 - 1 for 700005.
		Assert.Equal(3 - 3 + Dropped(700003), Count(700003));
		Assert.Equal(1 - 1 + Dropped(700005), Count(700005));
	}

	[Fact]
	public void PauseStopsTheWavesContinueResumesThemAndExitLeavesWithoutAReport()
	{
		LogIn();
		StartStage(1);
		EndIntro(0f);
		Tap(Anchor + "Up_L_Anchor/pause");
		// Pausing sets timeScale to 0 and hides the HUD anchor, so five seconds of frames spawn no
		// zombie.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Pause", Text(World + "Inui/Pause/InGamePauseName"));
		Assert.False(Shown(Anchor.TrimEnd('/')));
		Engine.RunSeconds(5f);
		Assert.Empty(Zombies());
		Tap(World + "Inui/Pause/bar1/back");
		// Continue restores timeScale to 1 and shows the HUD again.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown(Anchor.TrimEnd('/')));
		WaitForZombies(5);
		Tap(Anchor + "Up_L_Anchor/pause");
		Tap(World + "Inui/Pause/bar1/exit");
		// Exit goes straight to the lobby: wait until the top bar shows and the Map object is
		// gone.
		RunGame(() => Shown(TopBar + "Gold/Value") && Engine.FindPath("Map") == null, 10f);
		// Time for a report's answer to come, were one sent.
		for (DateTime end = DateTime.Now.AddSeconds(0.5); DateTime.Now < end; Thread.Sleep(5)) Engine.Frame();
		// Gold and experience are unchanged, so no report was sent.
		Assert.Equal("5,000", Label(TopBar + "Gold/Value"));
		Assert.Equal(0, Server.UserData.User.UserExp);
	}

	[Fact]
	public void ThePlayersDeathFailsTheMissionAndPaysTheFailureReward()
	{
		LogIn();
		StartStage(1);
		EndIntro();
		GameObject zombie = WaitForZombies(1)[0];
		ZombieHits(zombie);
		// The zombie's hits leave the player at 95 health.
		Assert.Equal("95", Text(Anchor + "Up_L_Anchor/info/health/Text"));
		PlayerKilled();
		RunGame(() => Shown(Banner + "Banner/InGameMissionFallName"));
		Assert.Equal("Mission failed", Text(Banner + "Banner/InGameMissionFallName"));
		RunGame(() => Shown(Result + "Button/lobby"));
		// The failure reward is 60. It lands as 5,060 gold while MissionMain stays 0.
		Assert.Equal("60", Text(Result + "Info/4/won1/value"));
		BackToLobby();
		RunUntil(() => Label(TopBar + "Gold/Value") == "5,060");
		Assert.Equal(0, Server.UserData.User.MissionMain);
	}

	[Fact]
	public void TheDefendedObjectsFallFailsTheMissionOnceThoughTheZombiesHitsGoOn()
	{
		LogIn();
		ClearStages(5);
		StartStage(6);
		WaitForPlay();
		GameObject zombie = WaitForZombies(1)[0];
		// Hits continue until the failure banner shows, capped at 400 rounds so a mission that
		// never fails still ends the loop.
		for (int i = 0; i < 400 && !Shown(Banner + "Banner/InGameMissionFallName"); i++) ZombieHits(zombie);
		// The game's log (standard output) while more hits land: a second failure flow would fail there.
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		// Restoring Console.Out in finally keeps later output going even if a hit throws.
		try { ZombieHits(zombie, 3); }
		finally { Console.SetOut(stdout); }
		Assert.DoesNotContain("Error", log.ToString());
		RunGame(() => Shown(Result + "Button/lobby"));
		// This stage's failure reward is 110.
		Assert.Equal("110", Text(Result + "Info/4/won1/value"));
	}
}

