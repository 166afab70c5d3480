/*
 * Holds shared integer codes as compile-time constants, grouped by region. Values are unique only
 * within a group: 1 is Lobby_Login, Country_Korean, GameSuccess, InGameWait and more. A code must
 * therefore be read against the group it came from.
 */
using UnityEngine;

public static class CDefineManager {

	#region Lobby Define
	/// <summary>
	/// Lobby codes run 0 to 4 with no gaps, and Lobby_CashLack continues the same sequence.
	/// </summary>
	public const int Lobby_CreateID = 0;
	public const int Lobby_Login = 1;
	public const int Lobby_NickNameCreate = 2;
	public const int Lobby_InLobby = 3;

	public const int Lobby_CashLack = 4;

	#endregion

	#region Layers Define
	/// <summary>
	/// These are Unity layer indices, which must lie in 0–31 and match the project's layer
	/// settings. For a layer mask shift them, so 1 &lt;&lt; 14 gives 16384.
	/// </summary>
	public const int Layer_DestructionObjects = 14;
	public const int Layer_Weapon = 15;
	#endregion

	#region Country Define
	/// <summary>
	/// Country codes start at 1, so 0 matches no country here.
	/// </summary>
	public const int Country_Korean = 1;
	public const int Country_English = 2;
	#endregion
	
	#region PlayType Define
	public const int PlayType_Campaign = 1;
	public const int PlayType_Challenge = 2;
	#endregion
	
	#region GameMode Define
	/// <summary>
	/// Outcome codes: fail is 0 and success is 1, with GameNone as a third value 2 rather than a
	/// default of 0.
	/// </summary>
	public const int GameFail = 0;
	public const int GameSuccess = 1;
	public const int GameNone = 2;
	
	/// <summary>
	/// Match phases run 1 to 3 and reuse the numbers of the outcome codes above, so the two kinds
	/// belong in separate variables.
	/// </summary>
	public const int InGameWait = 1;
	public const int InGameStart = 2;
	public const int InGameEnd = 3;
	
	public const int InGameMode_Scenario = 1;
	public const int InGameMode_Sniper = 2;
	public const int InGameMode_Helicopter = 3;
	public const int InGameMode_Hummer = 4;
	public const int InGameMode_Raid = 5;
	
	/// <summary>
	/// Two spawn kinds, one driven by time and one by count.
	/// </summary>
	public const int Spawn_Time = 1;
	public const int Spawn_Count = 2;
	#endregion
	
	#region MissionCondition Define
	/// <summary>
	/// Mission condition codes run 1 to 11 without gaps or repeats.
	/// </summary>
	public const int Mission_Normal_Count_Kill = 1;               // 킬 int값
	public const int Mission_Normal_Count_ObjectGuard = 2;        // 물체 int값
	public const int Mission_Normal_Time_Kill = 3;            
	public const int Mission_Normal_Time_Guard = 4;
	public const int Mission_Normal_Time_ObjectGuard = 5;
	public const int Mission_Sniper_Count_ObjectGuard = 6;
	public const int Mission_Sniper_Count_ObjectGuard_Kill = 7;
	public const int Mission_Sniper_Time_ObjectGuard = 8;
	public const int Mission_Sniper_Time_ObjectGuard_Time = 9;
	public const int Mission_Sniper_Time_ObjectGuard_Kill = 10;
	public const int Mission_Raid_Count = 11;
	
	/// <summary>
	/// These mode codes share the values 1 and 2 with the first condition codes above but form a
	/// separate set.
	/// </summary>
	public const int Mission_ModeCount = 1;                       // 카운트 모드
	public const int Mission_ModeTime = 2;                        // 시간 모드
	#endregion

	#region Monster Define
	/// <summary>
	/// Monster resource codes run 1 to 4.
	/// </summary>
	public const int Res_Zombie_Normal = 1;
	public const int Res_Zombie_Crawl = 2;
	public const int Res_Zombie_Dog = 3;
	public const int Res_Zombie_MBoss = 4;
	#endregion
	
	#region Zombie AniType Define
	/// <summary>
	/// Zombie animation types start at 1, while ZombieAniState numbers the same first nine names
	/// from 0. Each shared name therefore differs by one: ZombieWalk is 2 here and
	/// ZombieAniState.Walk is 1. Climb and Fall have no counterpart there.
	/// </summary>
	public const int ZombieWait =  1;
	public const int ZombieWalk = 2;
	public const int ZombieRun = 3;
	public const int ZombieAttack = 4;
	public const int ZombieDamage = 5;
	public const int ZombieDeath = 6;
	public const int ZombieGreatDeath = 7;
	public const int ZombieLie = 8;
	public const int ZombieStandUp = 9;
	public const int ZombieClimb = 10;
	public const int ZombieFall = 11;
	
	// paring 필요 없는 AniState
	public const int ZombieAnger = 12;
	#endregion
	
	#region Weapon AniType Define
	/// <summary>
	/// Weapon animation types run 1 to 6.
	/// </summary>
	public const int WeaponWait = 1;
	public const int WeaponFire1 = 2;
	public const int WeaponFire2 = 3;
	public const int WeaponChangeUp = 4;
	public const int WeaponChangeDown = 5;
	public const int WeaponReLoad = 6;
	#endregion
	
	#region Weapon Define
	 
	/// <summary>
	/// Weapon IDs are six-digit values that step by 100 from 100100 to 101700. Weapon_M120 at
	/// 109000 lies outside that step.
	/// </summary>
	public const int Weapon_M92F = 100100;
	public const int Weapon_MF12 = 100200;
	public const int Weapon_M4A1 = 100300;
	public const int Weapon_UZ_SMG = 100400;
	public const int Weapon_AK47 = 100500;
	public const int Weapon_M16A = 100600;
	public const int Weapon_Mp5 = 100700;
	public const int Weapon_AKM13 = 100800;
	public const int Weapon_AKS74 = 100900;
	public const int Weapon_SPAS12 = 101000;
	public const int Weapon_AK200 = 101100;
	public const int Weapon_MK18 = 101200;
	public const int Weapon_M602 = 101300;
	public const int Weapon_HK416 = 101400;
	public const int Weapon_M110 = 101500;
	public const int Weapon_GEMM134 = 101600;
	public const int Weapon_DBMF12 = 101700;
	public const int Weapon_M120 = 109000;
	#endregion

	#region Sound Define
	/// <summary>
	/// Sound indices run 0 to 69 with no gaps or repeats, even where the SD_ prefix is dropped for
	/// the InGame_ names. They can index a 70-entry array, and a new sound takes 70 so that
	/// existing values do not shift.
	/// </summary>
	public const int SD_GetMoney = 0;
	public const int SD_inAir = 1;
	public const int SD_inAk_Reload = 2;
	public const int SD_inAk_Shot = 3;
	public const int SD_inBarret50 = 4;
	public const int SD_inBeastBreath = 5;
	public const int SD_inConcrete = 6;
	public const int SD_inDirt = 7;
	public const int SD_inDoublekill = 8;
	public const int SD_inFarExplosionA = 9;
	public const int SD_Ingame_Ambient = 10;
	public const int InGame_CarrionCrow = 11;
	public const int InGame_Env1 = 12;
	public const int InGame_Env2 = 13;
	public const int InGame_Warning1 = 14;
	public const int InGame_Warning2 = 15;
	public const int InGame_ZombieDie1 = 16;
	public const int InGame_ZombieDie2 = 17;
	public const int InGame_ZombieDie3 = 18;
	public const int InGame_ZombieDie4 = 19;
	public const int SD_inGameGetItem = 20;
	public const int SD_inGameMission_Completion = 21;
	public const int SD_inGameMission_End = 22;
	public const int SD_inGameMission_Open = 23;
	public const int SD_inGameResultMenu = 24;
	public const int SD_inGameScore = 25;
	public const int SD_inGameZombie1 = 26;
	public const int SD_inGameZombie2 = 27;
	public const int SD_inGameZombie3 = 28;
	public const int SD_inGEMM134_Reload = 29;
	public const int SD_inGEMM134_Shot = 30;
	public const int SD_inGEMM134_Stop = 31;
	public const int SD_inHeadshot = 32;
	public const int SD_inHeavy_Shot = 33;
	public const int SD_inHelicopter = 34;
	public const int SD_inHelicopterloop = 35;
	public const int SD_inHK416_Shot = 36;
	public const int SD_inImpact_explosion = 37;
	public const int SD_inM110_Shot = 38;
	public const int SD_inM120 = 39;
	public const int SD_inM16_Reload = 40;
	public const int SD_inM16_Shot = 41;
	public const int SD_inM4_Reload = 42;
	public const int SD_inM4_Shot = 43;
	public const int SD_inM602_Reload = 44;
	public const int SD_inMK18_Shot = 45;
	public const int SD_inPistol = 46;
	public const int SD_inPistol_Reload = 47;
	public const int SD_inPlayer_Walk = 48;
	public const int SD_inplayerDamage = 49;
	public const int SD_inPlayerdie = 50;
	public const int SD_inReload_Pistol = 51;
	public const int SD_inShotGun_Shot = 52;
	public const int SD_inSPAS12_Reload = 53;
	public const int SD_inSPAS12_Shot = 54;
	public const int SD_inTalk_Amazing = 55;
	public const int SD_inTalk_Apocalypse = 56;
	public const int SD_inTalk_Awesome = 57;
	public const int SD_inTalk_Go = 58;
	public const int SD_inTalk_Good = 59;
	public const int SD_inTalk_Great = 60;
	public const int SD_inTalk_Headshot = 61;
	public const int SD_inWind = 62;
	public const int SD_Lobby_Bgm = 63;
	public const int SD_Lobby_Ready = 64;
	public const int SD_LobbyBtn1 = 65;
	public const int SD_LobbyBtn2 = 66;
	public const int SD_LobbyButton1 = 67;
	public const int SD_LobbyGetCoin1 = 68;
	public const int SD_LobbyPointUp = 69;
	#endregion
}
