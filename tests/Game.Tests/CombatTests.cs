using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>A running mission's guns, hits and items, driven as the player does: keys, HUD taps, aimed rays, clip events.</summary>
public abstract class CombatTest : InGameTest
{
	/// <summary>
	/// Scene paths read by Find, Shown and Text; they extend the inherited World and Anchor
	/// prefixes.
	/// </summary>
	protected const string Weapon = World + "attachPlayer/player/PlayerWeapon/PlayerCamera/Weapon/";
	protected const string Bullets = Anchor + "Up_R_Anchor/bullet/bulletText";
	protected const string Grenades = Anchor + "Low_R_Anchor/grenade/grenadebg/grenadeText";
	protected const string HealthBoxes = Anchor + "Low_R_Anchor/health/healthbg/healthText";
	protected const string Hp = Anchor + "Up_L_Anchor/info/health/Text";
	protected const string KillMission = Anchor + "Mid_C_Anchor/timeorkillGuard/mission/missionValue";

	/// <summary>Stage 1 (kill 10) in play with the pistol raised, after the ready window's boosters ("1"-"5") were tapped.</summary>
	protected static void Play(params string[] boosters) { Play(0, boosters); }

	/// <summary>As Play, with the random numbers seeded (if not 0) from the tap on GameStart: the stage's drops.</summary>
	protected static void Play(int seed, params string[] boosters)
	{
		// Boosters must be tapped before GameStart, while the ready window is still up.
		LogIn();
		OpenReadyWindow(1);
		foreach (string b in boosters) Tap("Lobby/MenuUIRoot/ReadyWindow/Items2/" + b);
		// With seed 0 nothing is reseeded, so the draws continue from the fixture's InitState(7).
		if (seed != 0) Random.InitState(seed);
		Tap("Lobby/MenuUIRoot/ReadyWindow/GameStart");
		// The stage comes up over several frames and network answers; RunUntil fails after its 15
		// s default if Manager never appears.
		RunUntil(() => Manager != null);
		EndIntro();
		GunEvent("OnEventChangeUpEnd");
	}

	/// <summary>The editor's A key held for a frame (at the collider, if given: the ray it casts hits there), then released
	/// for a frame. The gun's fire interval runs on the real clock: it is waited out first.</summary>
	protected static void Fire(Collider at = null)
	{
		// The gun's fire interval, and the pistol's 0.02 s lockout after a reload request, run on the real clock.
		float wait = Mathf.Max(Gun().FireTime - Time.realtimeSinceStartup, 0.02f);
		// FireTime is compared with realtimeSinceStartup, so it holds an absolute real time. If it
		// lies 0.3 s ahead, this sleeps 305 ms; once it has passed, the 0.02 s floor still gives
		// 25 ms. The extra 5 ms covers the truncating int cast.
		Thread.Sleep((int)(wait * 1000f) + 5);
		// In the physics stub the aim stays armed until some Raycast takes it, so an aimed Fire
		// that casts no ray leaves it for the next cast.
		if (at != null) Physics.AimNextRay(at, at.transform.position);
		Input.TapKey(KeyCode.A);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// The name must be a body-part child carrying a Collider, such as HeadColl; Fire and Hit then
	/// aim at its position.
	/// </summary>
	protected static Collider Part(GameObject zombie, string name)
	{
		return CGameManagerBase.Search(zombie.transform, name).GetComponent<Collider>();
	}
}

public class CombatTests : CombatTest
{
	[Fact]
	public void TheAKeyFiresAndTheHudCountsTheMagazineDown()
	{
		// The pistol starts with 15 rounds, so two shots leave 13.
		Play();
		Assert.Equal("15", Text(Bullets));
		Fire();
		Fire();
		Assert.Equal("13", Text(Bullets));
	}

	[Fact]
	public void ABoughtWeaponInASlotIsRaisedInTheLevelWithItsMagazine()
	{
		const string Shop = "Lobby/MenuUIRoot/WeaponShop/";
		LogIn();
		Press("Lobby/MenuUIRoot/MainMenu/BottomMenu/WeaponShop");
		Tap(Shop + "WeaponInfo/Bottom/WeaponLists/100400");
		Tap(Shop + "WeaponBuy/WeaponBuyBtn");
		// The purchase is confirmed by the Owned marker appearing, which needs the server's
		// answer.
		RunUntil(() => Shown(Shop + "WeaponInfo/Bottom/WeaponLists/100400/Owned"));
		Tap(Shop + "2Equip");
		RunUntil(() => Server.UserData.User.EquipWeaponL == 100400);
		Press(Shop + "CloseBtn");
		StartStage(1);
		EndIntro();
		GunEvent("OnEventChangeUpEnd");
		// The change button lowers the pistol, and the down-end event brings up the slot's SMG
		// with its 32-round magazine.
		Tap(Anchor + "Low_R_Anchor/change");
		GunEvent("OnEventChangeDownEnd");
		Assert.True(Shown(Weapon + "UZ_SMG_Model"));
		Assert.Equal("32", Text(Bullets));
	}

	[Fact]
	public void AZombiesAttackHurtsThePlayerAndShakesTheView()
	{
		Play();
		Transform view = Find(World + "attachPlayer").transform;
		ZombieHits(WaitForZombies(1)[0]);
		Assert.Equal("95", Text(Hp));
		Assert.NotEqual(Quaternion.identity, view.localRotation);
		Assert.True(Find(Anchor + "Mid_C_Anchor/damage").GetComponent<tk2dSprite>().color.a > 0.5f);
		// One second of game time lets the view's shake settle back to identity.
		Engine.RunSeconds(1f);
		Assert.Equal(Quaternion.identity, view.localRotation);
	}

	[Fact]
	public void BoughtBulletsShowTheirMessageAndReachTheServerAsReserveWhichAReloadDrawsFrom()
	{
		Play();
		int reserve = Gun().GetBulletUse();
		Tap(Anchor + "Up_R_Anchor/bullet");
		Assert.True(Find(Anchor + "Up_R_Anchor/bullet/msg").GetComponent<Renderer>().enabled);
		Fire();
		Tap(Anchor + "Low_R_Anchor/reload");
		GunEvent("OnEventReLoadEnd");
		// Two grenades, each after five zombies are up, make the ten kills of stage 1, so the
		// return to the lobby sends a mission-clear report.
		WaitForZombies(5);
		ThrowGrenade();
		WaitForZombies(5);
		ThrowGrenade();
		BackToLobby();
		RunUntil(() => Label(TopBar + "Gold/Value") != "5,000");	// the mission-clear report answered
		OpenReadyWindow(1);
		// The ready window shows magazine/reserve as the server stored it. So the bought bullets,
		// less what the reload drew, must have reached it.
		Assert.Equal("15/" + (reserve + 14), Label("Lobby/MenuUIRoot/ReadyWindow/EquipWeapon_1/NumOfBullets"));
	}

}

/// <summary>The rules the combat jobs rest on: body-part factors, criticals and boosters, the fire interval, reloads,
/// switching, grenade and health-box stock, item-drop points.</summary>
public class CombatRuleTests : CombatTest
{
	/// <summary>The pistol's shot (CBulletManager.GetHit from its muzzle) at a collider, with the critical roll made
	/// to come out as asked.</summary>
	static void Hit(Collider at, bool critical = false)
	{
		// The search replays the draws GetHit makes before its critical roll: two float draws,
		// then an int in 0..99. A roll of 5 or less is critical, 6 values in 100. The first seed
		// whose roll matches is then reset, so GetHit draws the same numbers.
		int seed = 1;
		for (; ; seed++)
		{
			Random.InitState(seed);
			Random.Range(-1f, 1f);
			Random.Range(-1f, 1f);
			if ((Random.Range(0, 100) <= 5) == critical) break;
		}
		Random.InitState(seed);
		Physics.AimNextRay(at, at.transform.position);
		// The shot comes from the pistol model's EF_Fire child, so Hit assumes the pistol is the
		// raised gun.
		Transform muzzle = CGameManagerBase.Search(Find(Weapon + "M92f_Model").transform, "EF_Fire");
		Manager.GetComponent<CBulletManager>().GetHit(ref muzzle);
	}

	/// <summary>What a hit at that part took from the healthiest zombie.</summary>
	static float Damage(string part, bool critical = false)
	{
		// The healthiest zombie is chosen, so the drop in Health is measured where most is left to
		// lose.
		GameObject zombie = Zombies()[0];
		foreach (GameObject z in Zombies())
			if (z.GetComponent<CZombieBase>().Health > zombie.GetComponent<CZombieBase>().Health) zombie = z;
		float before = zombie.GetComponent<CZombieBase>().Health;
		Hit(Part(zombie, part), critical);
		return before - zombie.GetComponent<CZombieBase>().Health;
	}

	[Fact]
	public void EachBodyPartTakesItsFactorOfThePowerAndACriticalFifteenPercentMore()
	{
		Play();
		// Eleven parts are hit; five zombies spread the shots, since each takes the healthiest
		// one.
		WaitForZombies(5);
		float power = Manager.GunData().Power;
		var factors = new Dictionary<string, float> { { "HeadColl", 30 }, { "BodyColl", 15 }, { "LForearmColl", 25 }, { "RForearmColl", 25 },
			{ "LArmColl", 20 }, { "RArmColl", 20 }, { "LThighColl", 5 }, { "RThighColl", 5 }, { "LCalfColl", 5 }, { "RCalfColl", 5 }, { "NeckColl", 0 } };
		foreach (KeyValuePair<string, float> f in factors)
			Assert.True(Mathf.Approximately(f.Value * power, Damage(f.Key)), f.Key);
		Transform popups = Find(Anchor + "Mid_C_Anchor/criticalBase").transform;
		Assert.Equal(0, popups.childCount);
		// With power 2 a body hit takes 30, and a critical one 30 × 1.15 = 34.5. Only the critical
		// adds a popup under criticalBase.
		Assert.Equal(15 * power * 1.15f, Damage("BodyColl", true), 3);
		Assert.Equal(1, popups.childCount);
	}

	[Fact]
	public void TheDamageBoosterAddsHalfAndTheCriticalBoosterMakesACriticalThirtyPercent()
	{
		// Boosters 3 and 5: with power 2 a body hit takes 30 × 1.5 = 45, and a critical 45 × 1.3 =
		// 58.5.
		Play("3", "5");
		WaitForZombies(2);
		float body = 15 * Manager.GunData().Power;
		Assert.Equal(body * 1.5f, Damage("BodyColl"), 3);
		Assert.Equal(body * 1.5f * 1.3f, Damage("BodyColl", true), 3);
	}

	[Fact]
	public void HeadShotsPayTenAndAKillIsCountedOnceWhileTheDeadZombieTakesNoMoreShots()
	{
		Play();
		GameObject zombie = WaitForZombies(1)[0];
		Hit(Part(zombie, "HeadColl"));
		Assert.Equal(10, MasterData.GetMoney);
		Assert.True(Find(Anchor + "Mid_C_Anchor/headshot").GetComponent<MeshRenderer>().enabled);
		// The HUD's money text is checked after a second of game time.
		Engine.RunSeconds(1f);
		Assert.Equal("10", Text(Anchor + "Up_L_Anchor/info/money/Text"));
		// The second head shot kills: the count reaches 1 and the head is hidden. The third finds
		// the zombie dead, so the count and the money stay at 1 and 20.
		Hit(Part(zombie, "HeadColl"));
		Assert.Equal(1, Manager.GetComponent<CZombieManager>().GetKillCount());
		Assert.False(Shown(Engine.PathOf(zombie) + "/Head"));
		Hit(Part(zombie, "HeadColl"));
		Assert.Equal(1, Manager.GetComponent<CZombieManager>().GetKillCount());
		Assert.Equal(20, MasterData.GetMoney);
		Assert.Equal(2, MasterData.ZombieHeadShotSave);
		Engine.RunSeconds(0.5f);
		Assert.Equal("1/10", Text(KillMission));
	}

	[Fact]
	public void APistolWaitsOutItsIntervalAndAnEmptyMagazineReloadsOnTheNextPull()
	{
		Play();
		CGunBase gun = Gun();
		Fire();
		Tap(Anchor + "Low_R_Anchor/reload");
		// While reloading, a pull fires nothing: the magazine stays at 14.
		Fire();
		Assert.Equal("14", Text(Bullets));
		GunEvent("OnEventReLoadEnd");
		Assert.Equal("15", Text(Bullets));
		// A reload request on a full magazine does not block the next shot, which takes it to 14.
		Tap(Anchor + "Low_R_Anchor/reload");
		Fire();
		Assert.Equal("14", Text(Bullets));
		// Tapped with no wait, the pull falls inside the fire interval and fires nothing.
		Input.TapKey(KeyCode.A);
		Engine.Frame();
		Assert.Equal("14", Text(Bullets));
		// Fourteen more shots empty the 14-round magazine. With FireTime at 0, each Fire still
		// sleeps the 25 ms floor.
		for (int i = 0; i < 14; i++)
		{
			gun.FireTime = 0f;	// the real-clock interval let pass
			Fire();
		}
		Assert.Equal("0", Text(Bullets));
		// A pull on an empty magazine fires nothing and starts the ReLoad_6 clip instead.
		Fire();
		Assert.Equal("0", Text(Bullets));
		Assert.True(gun.GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6"));
		GunEvent("OnEventReLoadEnd");
		Assert.Equal("15", Text(Bullets));
		Thread.Sleep(25);	// the pull that began the reload locks firing for 0.02 s of real time
		Fire();
		Assert.Equal("14", Text(Bullets));
	}

	[Fact]
	public void TheReloadBoosterRefillsAtOnce()
	{
		Play("2");
		Fire();
		// With booster 2 the reload tap refills 14 to 15 with no OnEventReLoadEnd.
		Tap(Anchor + "Low_R_Anchor/reload");
		Assert.Equal("15", Text(Bullets));
		Fire();
		Assert.Equal("14", Text(Bullets));
	}

	[Fact]
	public void EachGunKeepsItsMagazineAcrossSwitchesAndNoneFiresWhileChanging()
	{
		Play();
		Fire();
		Tap(Anchor + "Low_R_Anchor/change");
		// A pull while changing fires nothing, so the pistol stays at 14.
		Fire();
		Assert.Equal("14", Text(Bullets));
		GunEvent("OnEventChangeDownEnd");
		Assert.False(Shown(Weapon + "M92f_Model"));
		// Between down-end and up-end the rifle is shown but does not fire: its full 30 stays.
		Fire();
		Assert.Equal("30", Text(Bullets));
		GunEvent("OnEventChangeUpEnd");
		Fire();
		Tap(Anchor + "Low_R_Anchor/change");
		GunEvent("OnEventChangeDownEnd");
		GunEvent("OnEventChangeUpEnd");
		Assert.Equal("14", Text(Bullets));
		// After switching back, the pistol still shows 14 and the rifle keeps the 29 left by its
		// one shot.
		Assert.Equal(29, Find(Weapon + "M4A1_Model").GetComponent<CGunBase>().GetBulletCount());
	}

	[Fact]
	public void AGrenadeSparesZombiesOutOfRangeAndNoneLeftThrowsNothing()
	{
		Play();
		List<GameObject> zombies = WaitForZombies(2);
		// Moved 40 units away along z, this zombie survives the blast; the other is killed.
		zombies[0].transform.position = Find(World + "attachPlayer/player").transform.position + new Vector3(0, 0, 40);
		ThrowGrenade();
		Assert.Contains(zombies[0], Zombies());
		Assert.DoesNotContain(zombies[1], Zombies());
		ThrowGrenade();
		ThrowGrenade();
		// Three throws spend the whole stock of three grenades.
		Assert.Equal("0", Text(Grenades));
		int thrown = Find(World + "effect").transform.childCount;
		Tap(Anchor + "Low_R_Anchor/grenade/grenadebg");
		// A tap with no grenades left adds no effect object and leaves the stock sent to the
		// server at 0.
		Assert.Equal(thrown, Find(World + "effect").transform.childCount);
		Assert.Equal(0, MasterData.FromToUserDataInfo.Grenade);
	}

	[Fact]
	public void AHealthBoxIsNotSpentAtFullHpNorWithNoneLeft()
	{
		Play();
		GameObject zombie = WaitForZombies(1)[0];
		Tap(Anchor + "Low_R_Anchor/health/healthbg");
		// At 100 HP the tap spends nothing: three boxes remain.
		Assert.Equal("3", Text(HealthBoxes));
		for (int i = 0; i < 3; i++)
		{
			// Each round takes 5 HP and heals it back with one box, so three rounds leave 100 HP
			// and 0 boxes.
			ZombieHits(zombie);
			Tap(Anchor + "Low_R_Anchor/health/healthbg");
		}
		Assert.Equal("100", Text(Hp));
		Assert.Equal("0", Text(HealthBoxes));
		ZombieHits(zombie);
		Tap(Anchor + "Low_R_Anchor/health/healthbg");
		// With no boxes left the tap heals nothing, so HP stays at 95.
		Assert.Equal("95", Text(Hp));
		Assert.Equal("0", Text(HealthBoxes));
	}

	[Fact]
	public void EveryDroppedItemPopsUpThoughItsPointComesFirstInTheTable()
	{
		// Seed 1: two drops, at the table's points 10 and 1.
		Play(1);
		Assert.Equal(2, MasterData.FromToUserDataInfo.DropItemID.Count);
		Assert.Contains(1, Manager.UiItemDrop.GetItemDropStartPoint);
		Assert.Contains(10, Manager.UiItemDrop.GetItemDropStartPoint);
		Transform popup = Find(Anchor + "Mid_C_Anchor/itemDrop").transform;
		Assert.Equal(Vector3.zero, popup.localScale);
		// Grenades clear waves of five until ten kills, passing both drop points, 1 and 10.
		while (Manager.GetComponent<CZombieManager>().GetKillCount() < 10)
		{
			WaitForZombies(5);
			ThrowGrenade();
		}
		Assert.Equal(StringData.instace.GetItemString().Get(1), Text(Anchor + "Mid_C_Anchor/itemDrop/itemName"));
		Assert.True(popup.localScale.x > 0f);
	}
}
