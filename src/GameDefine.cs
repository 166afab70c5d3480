// In-game values the scripts compare with the numbers in MasterData, the mission table and the
// Animator "State" parameter. Where CDefineManager already names a value, the member is that
// constant.

// Gun Animator "State": the same numbers as the clip names (ChangeDown_5, ReLoad_6).
public enum GUNSTATE
{
	IDLE = CDefineManager.WeaponWait,
	FIRE = CDefineManager.WeaponFire1,
	CHANGGUN_DOWN = CDefineManager.WeaponChangeDown,
	RELOAD = CDefineManager.WeaponReLoad,
}

// MasterData.GameMode: 1 mission (scenario or sniper), 2 endless (helicopter, hummer, raid).
public enum GameMode
{
	ST = 1,
	ET = 2,
}

// MissionTable.GameType in mission mode.
public enum GameType
{
	ST1 = CDefineManager.InGameMode_Scenario,
	ST2 = CDefineManager.InGameMode_Sniper,
}

// MasterData.GameModeType in endless mode.
public enum GameModeType
{
	ET3 = CDefineManager.InGameMode_Helicopter,
	ET5 = CDefineManager.InGameMode_Raid,
}

// MissionTable.MissionType (CDefineManager's MissionCondition numbers). RND and ST5 to ST10 are
// the types with an object to guard (2 and 5 to 10, the object panels of CSeqModeBase).
public enum MissionType
{
	ST1 = 1,
	RND = 2,
	ST3 = 3,
	ST4 = 4,
	ST5 = 5,
	ST6 = 6,
	ST7 = 7,
	ST8 = 8,
	ST9 = 9,
	ST10 = 10,
}

// CGameManagerBase.GamePlay once the round is over.
public enum E_GAMESTATE
{
	INGAME_END = CDefineManager.InGameEnd,
}

// Compared with GamePlay: the game-over screen is up once the round has ended.
public enum UIName
{
	UIP10_GameOver = CDefineManager.InGameEnd,
}

// Unity layer of the zombie colliders (CBulletManager hits layer 10).
public enum E_COMMONLAYER
{
	MONSTER = 10,
}

// Day quest ids for LobbyMissionManager.SetQuestCounting.
public enum MISSION_TYPE
{
	X_MISSION_350006 = 350006,
}

// Zombie Animator "State" for the test walker.
public enum ZombieState
{
	Walk = CDefineManager.ZombieWalk,
	UP = CDefineManager.ZombieStandUp,
}

// MasterData.GameModeType of the endless modes, as the zombies read it.
public enum GAMESTAGE_MSG
{
	TRAINING = CDefineManager.InGameMode_Helicopter,
	STORY = CDefineManager.InGameMode_Hummer,
	MULTI_MATCH = CDefineManager.InGameMode_Raid,
}

// MasterData.GameMode as the zombies read it, compared with ints uncast: in mission mode
// (SURVIVAL) they walk at the player, in endless mode (STAGE) at a target point.
public static class GAMESTATE_MSG
{
	public const int SURVIVAL = 1;
	public const int STAGE = 2;
}
