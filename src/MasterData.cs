using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's hub: the values the lobby hands to a mission and back, the loaded prefab lists and the
/// start-up order (lobby, prefabs, data table, then login). Kept across level loads.
/// </summary>
public class MasterData : MonoBehaviour
{
	public static MasterData instace = null;

	public enum _MISSIONTYPE
	{
		KILLAll = 1,
		DefenseObject = 2,
		KILL_BOSS = 3,
		KILL_BOSS_WAVE = 4,
		DEFENSE_BOSS = 5,
		DEFENSE_COLLECT = 6,
		DEFENSE_SURVIVAL = 7,
		DEFENSE_OBECT_SURVIVAL = 8,
		SURVIVAL = 9,
		DEFENSE_KILLING = 10,
	}

	// Map WeatherType (GetWeatherType falls back to 1).
	public enum _ESTAGEDAY
	{
		DAYTIME = 1,
		NIGHT = 2,
		NIGHTDAY = 3,
	}

	// GameMode: 1 mission, 2 endless.
	public enum _GAMEMODE
	{
		MISSION_MODE = 1,
		CHALLENGE = 2,
	}

	// GameModeType in endless mode: helicopter, hummer, raid (the raid holds the castle).
	public enum _CHALLENGE_TYPE
	{
		BOSS = CDefineManager.InGameMode_Helicopter,
		TRAP = CDefineManager.InGameMode_Hummer,
		SIEGE = CDefineManager.InGameMode_Raid,
	}

	// What the lobby hands to a mission and keeps between windows.
	public class CFromToUserDataInfo
	{
		public int[] EquippedWeapon = new int[2];		// 0 right, 1 left; 0 is an empty slot
		public List<int> DropItemID = new List<int>();
		public List<int> UseBoosterItem = new List<int>();
		public int CashSave;
		public int GoldSave;
		public int ExpSave;
		public int Grenade;
		public int HealthBox;
		public int LobbyUserLastMissionID;
		public int LobbyUserStamina;
		public int RAutoBulletCount;
		public int BuyItemIDSave;
		public int AchievementIDSave;
	}

	public static CFromToUserDataInfo FromToUserDataInfo = new CFromToUserDataInfo();
	// The mission-clear report, sent by LobbyManager.OnEnable once GameClearChecked is set.
	public static ServerCallMissionClear MissionData;
	public static ServerTableMissionType MissionTable;
	public static bool GameClearChecked;

	public static GameObject[] UILobbyList;
	public static Object[] InGameUIList;
	public static Object[] EffectsList;
	public static Object[] ZombieList;
	public static Object[] WeaponList;
	public static Object[] RootList;
	public static Object[] ObjectsList;
	public static bool InGameResourcesOnce;
	public static GameObject DummyLobby;

	public static int LobbyStats;
	public static int LobbySelectStageNum;
	public static int GameMode;
	public static int GameModeType;
	public static int MissionIndex;
	public static string MissionName;
	public static string MissionStats;
	public static int RegenType;
	public static int Stage;
	public static int StageDay;
	public static int ClassLevel;
	public static int MapRegenID;
	public static int StageStartPoint;
	public static int HummerRoot = 1;		// one-based route number
	public static int Weapon1;
	public static int Weapon2;
	public static int GetMoney;
	public static int RaidScoreSave;
	public static int ZombieKillSave;
	public static int ZombieHeadShotSave;
	public static bool EveryPlayEnable;

	// The lobby window prefabs, loaded with the other lobby UI prefabs (MainMenu, MapUIRoot).
	const string LobbyUIFolder = "Prefab/UI";
	// The level loaded on the way back from a mission: empty, the lobby itself is kept across loads.
	const string LobbyLevel = "DummyLobby";

	GameObject LoginScreen;

	void Awake()
	{
		instace = this;
		DontDestroyOnLoad(transform.root.gameObject);
	}

	void Start()
	{
		// Before any window: OnStart finds the lobby's roots and keeps the lobby across loads.
		LobbyManager.Instance.OnStart();
		UILobbyList = System.Array.ConvertAll(Resources.LoadAll(LobbyUIFolder), o => o as GameObject);

		// Login reads the string table, so the login screen waits for the data table.
		LoginScreen = ((LobbyCreateID)FindObjectOfType(typeof(LobbyCreateID))).gameObject;
		LoginScreen.SetActive(false);
		StartCoroutine("RequestDataTable");
	}

	IEnumerator RequestDataTable()
	{
		// Server takes its calls once its own Start has run.
		while (Server.instance == null)
			yield return null;

		ServerExtern.ServerDataTable(DataTableCallback);
	}

	void DataTableCallback(int seq)
	{
		StringData.instace.Init();
		LoginScreen.SetActive(true);
	}

	/// <summary>
	/// Sent by the in-game exit: leaves the mission's level and shows the lobby again; enabling the
	/// lobby runs LobbyManager.OnEnable, which sends the mission-clear report.
	/// </summary>
	void MainMenuEnable()
	{
		LobbyManager.Instance.BackToLobbyFromGame();
		Application.LoadLevel(LobbyLevel);
		LobbyManager.Instance.GetLobbyBase.SetActive(true);
		SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Bgm, true, true);
	}

	// A row of Server.DataTable.String in the chosen language; English when none is chosen.
	public static string GetStringTable(int row)
	{
		ServerTableString entry = Server.DataTable.String[row];
		switch (ClientData.MyLanguage)
		{
		case "Korean": return entry.Kn;
		case "German": return entry.Gr;
		case "French": return entry.Fr;
		default: return entry.En;
		}
	}

	// The weapon's name through its StringID; empty for an unknown weapon.
	public static string GetWeaponSetIDName(int weaponId)
	{
		int row = WeaponRow(weaponId);
		if (row < 0)
			return string.Empty;

		int stringID = Server.DataTable.Weapon[row].StringID;
		for (int i = 0; i < Server.DataTable.String.Length; i++)
		{
			if (Server.DataTable.String[i].StringID == stringID)
				return GetStringTable(i);
		}
		return string.Empty;
	}

	// The weapon's sprite: sprites are named by their image id.
	public static string GetWeaponSetIDString(int weaponId)
	{
		int row = WeaponRow(weaponId);
		return (row < 0) ? string.Empty : Server.DataTable.Weapon[row].ImageID.ToString();
	}

	static int WeaponRow(int weaponId)
	{
		for (int i = 0; i < Server.DataTable.Weapon.Length; i++)
		{
			if (Server.DataTable.Weapon[i].WeaponID == weaponId)
				return i;
		}
		return -1;
	}
}
