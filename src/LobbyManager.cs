/*
 * Runs the lobby scene of a game: it keeps a stack of UI windows built from prefabs, sends stage
 * and raid selections to the server, and loads the chosen game scene. Windows are cloned from
 * MasterData.UILobbyList under the MenuUIRoot object and pushed onto PushWindowlist; the top entry
 * is the current window, and each pop runs TopDisable to undo the top-bar or sound change its
 * opening made. OnStart must run first: it finds the UI roots and fills the map-to-scene table,
 * and SetLobby then wires the map camera and the experience bar. A shared wait popup shows short
 * messages through the WaitFor overloads, and button clicks reach the class by object name through
 * DoFinished.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LobbyManager : MonoBehaviour
{
	/// <summary>
	/// Cached by the Instance getter on first use; stays null until something reads Instance or a
	/// LobbyManager exists in the scene.
	/// </summary>
	private static LobbyManager instance = null;

	private GameObject LobbyBase;
	private GameObject mainMenu;
	/// <summary>
	/// Top of the window stack, or null once the stack is empty; DoEveryPlay looks for its checkbox
	/// under this window.
	/// </summary>
	private GameObject currentWindow;
	private GameObject TopWindow;
	public static List<Object> windowList = new List<Object>();
	/// <summary>
	/// Last button passed to DoFinished.
	/// </summary>
	private GameObject currentSelected;
	public string GameModeName = string.Empty;
	public CLobbyCameraTouch MapCameraTouch;
	/// <summary>
	/// Zero-based index into Server.DataTable.Stage, one less than the stage number given to
	/// SetSelectStage.
	/// </summary>
	private int selectedStage;
	/// <summary>
	/// Escape closes windows only after SetLobby has set this to true.
	/// </summary>
	private bool BackButton;
	/// <summary>
	/// Stack of open windows, with the last element on top; the windows are matched by their
	/// GameObject name.
	/// </summary>
	private List<GameObject> PushWindowlist = new List<GameObject>();
	private GameObject WaitPopup;
	private GameObject prevSelectedStage;
	private GameObject AchievementList;
	private GameObject QuestList;
	private CLobbyExpProgress ExpProgress;

	/// <summary>
	/// NGUI panel depth for the next window: each open uses the current value and adds 6, and each
	/// removal subtracts 5.
	/// </summary>
	private int WindowDepth = 5;
	private int currentStage = 1;
	/// <summary>
	/// Map ID to scene name; several map IDs share one scene.
	/// </summary>
	private Dictionary<int, string> GameScene = new Dictionary<int, string>();

	/// <summary>
	/// Finds the scene's LobbyManager lazily with FindObjectOfType and returns null if there is
	/// none.
	/// </summary>
	public static LobbyManager Instance
	{
		get
		{
			if (LobbyManager.instance == null)
			{
				LobbyManager.instance = (UnityEngine.Object.FindObjectOfType(typeof(LobbyManager)) as LobbyManager);
			}
			return LobbyManager.instance;
		}
	}

	public GameObject GetLobbyBase
	{
		get
		{
			return this.LobbyBase;
		}
	}

	public GameObject CurrentSelected
	{
		get
		{
			return this.currentSelected;
		}
	}

	public GameObject GetCurrentWindow()
	{
		return this.currentWindow;
	}

	/// <summary>
	/// Returns the first pushed window whose name matches, or null; mini windows are not on the
	/// stack, so they are never found here.
	/// </summary>
	public GameObject WindowListInfo(string windowName)
	{
		return this.PushWindowlist.Find((GameObject f) => f.name == windowName);
	}

	public int WindowListCount()
	{
		return this.PushWindowlist.Count;
	}

	private void Awake()
	{
	}
	/// <summary>
	/// A cleared mission is reported once: the mission data and the flag are reset right after the
	/// call, so a later enable does not send it again. A zero MissionID means there is nothing to
	/// report.
	/// </summary>
	private void OnEnable()
	{
		if(MasterData.GameClearChecked && MasterData.MissionData.MissionID != 0)
		{
			ServerExtern.ServerMissionClear(MasterData.MissionData, LobbyServer.ResultGameClear);

			MasterData.MissionData = new ServerCallMissionClear();
			MasterData.GameClearChecked = false;
		}

		StartCoroutine("LevelUpCheck");
	}

	// Read once a frame: GetKeyDown holds for the whole frame, which runs FixedUpdate zero, one or two times.
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			if (this.BackButton)
				this.CloseWindow(false);
	}

	/// <summary>
	/// Drops the static references to these loaded lists when the lobby object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		MasterData.EffectsList = null;
		MasterData.ZombieList = null;
		MasterData.UILobbyList = null;
		MasterData.WeaponList = null;
	}

	/// <summary>
	/// The bar animation only runs once SetLobby has set ExpProgress; on earlier calls (from
	/// OnEnable before SetLobby) only the achievement check and the ExpSave store take place.
	/// </summary>
	private IEnumerator LevelUpCheck()
	{
		if(ExpProgress != null)
		{
			yield return new WaitForSeconds(1f);
			float max = ExpProgress.CurrentExpMax();
			// CurrentInfo takes max by ref and returns the bar value to show.
			float cur = ExpProgress.CurrentInfo(ref max);
			ExpProgress.SetExpText(Server.UserData.User.UserExp, max);

			SetLevelData();
			while (true)
			{
				// With t of 1, Lerp returns cur itself, so the bar is set straight to cur; the
				// loop ends once the value read back equals cur, and otherwise retries every 0.1
				// s.
				ExpProgress.Bar.value = Mathf.Lerp(ExpProgress.Bar.value, cur, 1f);
				if (ExpProgress.Bar.value == cur)
				{
					MasterData.FromToUserDataInfo.ExpSave = Server.UserData.User.UserExp;
					break;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
		// Level achievements are skipped in the Windows editor. They fire only when the level is
		// exactly 5, 10, 15, 20, 25 or 30, and the index runs from 0 to 5 in that order.
		if(Application.platform != RuntimePlatform.WindowsEditor)
		{
			switch(Server.UserData.User.UserLV)
			{
				case 5:
					GooglePlus.Achievement(0);
				break;
				case 10:
					GooglePlus.Achievement(1);
				break;
				case 15:
					GooglePlus.Achievement(2);
				break;
				case 20:
					GooglePlus.Achievement(3);
				break;
				case 25:
					GooglePlus.Achievement(4);
				break;
				case 30:
					GooglePlus.Achievement(5);
				break;
			}
		}
		MasterData.FromToUserDataInfo.ExpSave = Server.UserData.User.UserExp;
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Must run before SetLobby and the window calls, because it sets LobbyBase, mainMenu and
	/// WaitPopup. It must run only once: Dictionary.Add throws on a key that is already present, so
	/// a second call fails at the first entry.
	/// </summary>
	public void OnStart()
	{
		// Passing the component keeps its GameObject alive across the LoadLevel calls that start a
		// game.
		DontDestroyOnLoad(this);

		// Turning off vSync lets targetFrameRate apply, so the frame rate is capped at 60.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;

		this.LobbyBase = GameObject.Find("Lobby");
		this.mainMenu = LobbyFunctions.FindChildObject(this.LobbyBase, "MenuUIRoot");
		this.GameScene.Add(800000, "InGame_Map1");
		this.GameScene.Add(800001, "InGame_Map1");
		this.GameScene.Add(800002, "InGame_Map1");
		this.GameScene.Add(800010, "InGame_Map2");
		this.GameScene.Add(800011, "InGame_Map2");
		this.GameScene.Add(800012, "InGame_Map2");
		this.GameScene.Add(800020, "InGame_Map3");
		this.GameScene.Add(800021, "InGame_Map3");
		this.GameScene.Add(800022, "InGame_Map3");
		this.GameScene.Add(800030, "InGame_Map4");
		this.GameScene.Add(800031, "InGame_Map4");
		this.GameScene.Add(800032, "InGame_Map4");
		this.GameScene.Add(800040, "InGame_Map5");
		this.GameScene.Add(800041, "InGame_Map5");
		this.GameScene.Add(800042, "InGame_Map5");
		this.GameScene.Add(800050, "InGame_Map6");
		this.GameScene.Add(800060, "InGame_Map8");
		this.GameScene.Add(800061, "InGame_Map8");
		this.GameScene.Add(800062, "InGame_Map8");
		this.GameScene.Add(800070, "InGame_Map7");
		this.GameScene.Add(810000, "InGame_Mode_Helicopter");
		this.GameScene.Add(800110, "InGame_Mode_Raid");
		this.GameScene.Add(810002, "InGame_Bonus");
		this.WaitPopup = LobbyFunctions.FindChildObject(this.LobbyBase, "WaitPopup");
		// Ad results come back through UnityAds below.
		UnityAdsControll.CallbackEvent += UnityAds;
	}

	/// <summary>
	/// On success it animates the new cash and gold; the -1 stamina value skips the stamina label.
	/// WaitFor(false, ...) does not show the popup: it swaps the label after one second and hides
	/// the popup after two.
	/// </summary>
	private void UnityAds(bool enable)
	{
		if(enable)
		{
			SetTopMenuData(true, Server.UserData.Currency.Cash,  Server.UserData.Currency.Gold, -1);
			WaitFor(false, "보상 완료");
		}
		else
		{
			WaitFor(false, "무료골드 획득 실패");
		}
	}
	/// <summary>
	/// Needs OnStart first, since it searches under mainMenu. Its map camera is used by OpenWindow,
	/// CloseWindow and WindowAllClear.
	/// </summary>
	public void SetLobby()
	{
		// Integer division groups missions by eight, for example MissionMain 19 gives LastBigIndex
		// 2.
		CLobbyWorldView.Instance.LastBigIndex = Server.UserData.User.MissionMain / 8;
		this.MapCameraTouch = GameObject.Find("MapUIRoot/Camera").GetComponent<CLobbyCameraTouch>();
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "TopTopAnchor");
		target = LobbyFunctions.FindChildObject(target, "LevelProgress");
		ExpProgress = target.GetComponent<CLobbyExpProgress>();
		// ExpProgress is set just above, so this run of LevelUpCheck animates the bar.
		StartCoroutine("LevelUpCheck");
		this.SetLevelData();
		this.SetTopMenuData(false, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, Server.UserData.Stamina.Stamina);
		this.SetStamina();
		this.StageLoadEnable();
		CLobbyWorldView.Instance.MainSmallLockOpen();
		// Escape handling in Update starts only from here.
		this.BackButton = true;

	}

	public void OnClick(GameObject target)
	{
	}

	/// <summary>
	/// Removes any mission or raid mission window that is already open, so that only one of them is
	/// ever on the stack. The loop runs backwards so that RemoveAt does not shift entries still to
	/// be visited. TopDisable is not called, so the lobby sound stays as SetSelectStage left it.
	/// </summary>
	IEnumerator GotoMissionWindow(string name)
	{
		int len = this.PushWindowlist.Count - 1;
		for(int i = len; i >= 0; i--)
		{
			if(this.PushWindowlist[i].name == "MissionWindow" || this.PushWindowlist[i].name == "RaidMissionWindow")
			{
				this.WindowDepth -= 5;
				Object.Destroy(this.PushWindowlist[i]);
				this.PushWindowlist.RemoveAt(i);
			}
		}
		
		// Destroy takes effect at the end of the frame, so the wait lets the old window go before
		// a new one with the same name is created.
		yield return new WaitForSeconds(0.2f);
		if(name == "Stage")
		{
			this.OpenWindow("MissionWindow");
		}
		else if(name == "Raid")
		{
			this.OpenWindow("RaidMissionWindow");

		}
	}

	/// <summary>
	/// Opens the store with one tab preset: all toggles are cleared first, then the child at 0, 1,
	/// 2 or 3 is set for the matching tab name. This relies on the tab children being in that
	/// order. An unknown tab leaves no toggle set to start active.
	/// </summary>
	public void GotoShop(string name, string tab)
	{
		GameObject target = this.OpenWindow("StoreWindow");
		CLobbyTopDisable.instace.SetShopCancelBtn();
		target = LobbyFunctions.FindChildObject(target, "Tab");
		for(int i = 0; i < target.transform.childCount; i++)
		{
			target.transform.GetChild(i).GetComponent<UIToggle>().startsActive = false;
		}

		switch(tab)
		{
		case "GrenadeItemStore":
			target.transform.GetChild(0).GetComponent<UIToggle>().startsActive = true;
			break;
		case "HealthItemStore":
			target.transform.GetChild(1).GetComponent<UIToggle>().startsActive = true;
			break;
		case "BoosteritemStore":
			target.transform.GetChild(2).GetComponent<UIToggle>().startsActive = true;
			break;
		case "PartsItemStore":
			target.transform.GetChild(3).GetComponent<UIToggle>().startsActive = true;
			break;
		}
	}

	/// <summary>
	/// Dispatches on the clicked object's name; names not listed do nothing apart from updating
	/// currentSelected.
	/// </summary>
	public void DoFinished(GameObject target)
	{
		this.currentSelected = target;

		string name = target.name;
		GameObject baseWindow = target.transform.parent.gameObject;

		switch (name)
		{
			// Closes the top window before opening the bonus popup in its place.
			case "ShowTodayBonus":  CloseWindow(false); OpenWindow("TodayBonusPopup"); break;
			case "GameReady": OpenWindow("ReadyWindow"); break;
			case "GameStart": OnClickGameStartBtn(); break;
			// Each top-bar change made here is undone by TopDisable when the window is popped.
			case "Profile": OpenWindow("MyProfileWindow"); CLobbyTopDisable.instace.SetLevelOrder(true); break;
			case "WeaponShop": OpenWindow("WeaponShop"); break;
			case "WeaponUpgrade": OpenWindow("WeaponUpgradeWindow"); break;
			case "Quest": OpenWindow("QuestWindow"); break;
			case "Achievement": CLobbyTopDisable.instace.SetMoneyOrder(true); break;
			case "Mail": OpenWindow("MailWindow");		break;
			case "Option": OpenWindow("OptionWindow");	break;
			case "Shop": OpenWindow("StoreWindow"); CLobbyTopDisable.instace.SetShopCancelBtn(); break;

			case "CashStore": OpenWindow("CashBuyWindow"); CLobbyTopDisable.instace.SetCashAndMoneyCancelBtn("Cash");	break;
			case "MoneyBuyWindow": OpenWindow("MoneyBuyWindow"); CLobbyTopDisable.instace.SetCashAndMoneyCancelBtn("Money");	break;
			case "MoneyExChangeWindow": OpenWindow("MoneyExChangeWindow");	break;
			case "StaminaStore":OpenWindow("StaminaBuyWindow"); CLobbyTopDisable.instace.SetStaminaOrder(true);	break;
			case "DrawRandomStore":OpenWindow("DrawRandomBuyWindow");	break;
			case "BoosterStore": OpenWindow("BoosterWindow");	break;
			case "CloseBtn":				CloseWindow(false);	break;
			case "CancelBtn":				CloseWindow(false);	break;
			case "BackBtn": CloseWindow(false);	break;
			case "CampaignMode":
				LobbyMapMain.Instance.CampaignTarget();
				break;
			case "ChallengeMode":
				LobbyMapMain.Instance.ChallengeTarget();
				break;
			case "FreeCash":
				OpenWindow("GetGoldWindow");
				break;
			case "EveryPlay":
				DoEveryPlay();
				break;
			case "AdsGold":
				GameObject.Find("Dont/GameObject/Ads").GetComponent<UnityAdsControll>().ShowAD();
				break;
		}
	}

	/// <summary>
	/// Flips the flag and shows it on the checkbox at Check/checked in the current window, so the
	/// window that holds that checkbox must be on top.
	/// </summary>
	private void DoEveryPlay()
	{
		MasterData.EveryPlayEnable = !MasterData.EveryPlayEnable;
		currentWindow.transform.Find("Check/checked").gameObject.SetActive(MasterData.EveryPlayEnable);
	}

	/// <summary>
	/// For "Stage", targetNumber is one-based: the stage index is targetNumber - 1 and the small
	/// icon is targetNumber % 8, so stage 10 gives index 9 and icon "2", and stage 8 gives icon
	/// "0". "Raid" leaves selectedStage as it was, and the raid start still reads the stage-table
	/// row that it points to. Both branches swap the lobby music for the ready loop, and TopDisable
	/// reverses this when MissionWindow closes.
	/// </summary>
	public void SetSelectStage(string targetWin, int targetNumber)
	{
		if (targetWin == "Stage")
		{
			this.GameModeName = targetWin;
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Bgm, false, false);
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Ready, true, true);
			this.selectedStage = targetNumber - 1;
			MasterData.LobbySelectStageNum = selectedStage;
			int smallIndex = targetNumber % 8;
			CLobbyWorldView.Instance.SmallIconValue = smallIndex.ToString();

			StartCoroutine(GotoMissionWindow(this.GameModeName));
		}
		else if (targetWin == "Raid")
		{
			this.GameModeName = targetWin;
			StartCoroutine(GotoMissionWindow(this.GameModeName));
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Bgm, false, false);
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Ready, true, true);
		}
	}

	/// <summary>
	/// Skips the lock update when the selected stage uses map 800110, the key that GameScene maps
	/// to the raid scene. Otherwise it unlocks the world view up to the player's last main mission.
	/// </summary>
	public void StageLoadEnable()
	{
		if(Server.DataTable.Stage[selectedStage].MapID == 800110)
			return ;

		int LastMission = Server.UserData.User.MissionMain;
		CLobbyWorldView.Instance.StageLockOpen(LastMission);
	}

	/// <summary>
	/// Shows the loading screen, waits three seconds, then stops both lobby sounds before it sets
	/// up the game.
	/// </summary>
	private IEnumerator OnGameStart()
	{
		GameLoading.Instance.OnPlay();
		yield return new WaitForSeconds(3.0f);
		SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Bgm, false, false);
		SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Ready, false, false);
		int MapId = 0;

		// Copies the counts of items 700003 and 700004 into the grenade and health box values that
		// are carried into the game.
		for(int i = 0; i < Server.UserData.ItemList.Length; i++)
		{
			switch(Server.UserData.ItemList[i].ItemID)
			{
				case 700003:
					MasterData.FromToUserDataInfo.Grenade = Server.UserData.ItemList[i].Count;
				break;
				case 700004:
					MasterData.FromToUserDataInfo.HealthBox = Server.UserData.ItemList[i].Count;
				break;
			}
		}
		// The flag lives in MasterData, so the bulk loads run only once per process.
		if(!MasterData.InGameResourcesOnce)						//인게임으로 들어온 처음 경우에만 리소스들을 일괄 로드한다.
		{
			MasterData.InGameResourcesOnce = true;
			MasterData.RootList = Resources.LoadAll("Prefabs/Root");
			MasterData.ZombieList = Resources.LoadAll("Prefabs/Zombie");
			MasterData.WeaponList = Resources.LoadAll("Prefabs/Weapon");
			MasterData.InGameUIList = Resources.LoadAll("Prefab/AGame");
			MasterData.ObjectsList = Resources.LoadAll("Prefab/Inobjects");
			MasterData.EffectsList = Resources.LoadAll("Prefab/Effect");
		}

		// Must come after the resources and before the scene load, because it fills the drop lists
		// that the game reads.
		this.ItemDropSetting();

		if (this.GameModeName == "Stage")
		{
			MapId = Server.DataTable.Stage[this.selectedStage].MapID;

			// A map with no entry in GameScene loads nothing.
			if (this.GameScene.ContainsKey(MapId))
			{
				this.OnStageSceneComplete(null);
			}
		}
		else if (this.GameModeName == "Raid")
		{
			MapId = Server.DataTable.StageSubModeRaid[0].MapID;

			if (this.GameScene.ContainsKey(MapId))
			{
				this.OnRaidSceneComplete(null);

			}
		}
		yield return null;
	}

	/// <summary>
	/// Linear search of the map table; returns 1 when no map matches. The id is passed by ref but
	/// is not changed.
	/// </summary>
	private int GetWeatherType(ref int id)
	{
		ServerTableMap[] DataTableMapList= Server.DataTable.Map;
		int total = DataTableMapList.Length;
		for(int i = 0; i < total; i++)
		{
			if(DataTableMapList[i].MapID == id)
			{
				return DataTableMapList[i].WeatherType;
			}
		}
		return 1;
	}

	/// <summary>
	/// Falls back to the first mission type when no ID matches, so the table must not be empty.
	/// </summary>
	private ServerTableMissionType GetInGameMissionTable(int missionTypeID)
	{
		ServerTableMissionType[] StageSubModeTypeList= Server.DataTable.MissionType;
		int total = StageSubModeTypeList.Length;
		for (int i = 0; i < total; i++)
		{
			if (StageSubModeTypeList[i].MissionTypeID == missionTypeID)
			{
				return StageSubModeTypeList[i];
			}
		}
		return Server.DataTable.MissionType[0];
	}



	/// <summary>
	/// Both drop lists are cleared first so that drops from the last run do not carry over. Only
	/// the first bag whose ID matches is used. Random.Range on ints excludes the maximum, so 1 to 3
	/// drops are made, each from slot 0 to 9 of the bag; the bag needs at least ten entries, and
	/// the same item can be picked more than once.
	/// </summary>
	private void ItemDropSetting()
	{
		int probability = Server.DataTable.Stage[MasterData.LobbySelectStageNum].DropProbability;
		int ItemRand = UnityEngine.Random.Range(0,100);
		int itemBagID = Server.DataTable.Stage[MasterData.LobbySelectStageNum].ItemDropBagID;
		MasterData.FromToUserDataInfo.DropItemID.Clear();
		StringData.instace.GetItemString().Clear();

		for(int i = 0; i < Server.DataTable.MonItemBag.Length; i++)
		{
			if(Server.DataTable.MonItemBag[i].MonItemBagID == itemBagID)
			{
				if(ItemRand <= 100)
				{
					ItemRand = UnityEngine.Random.Range(1,4);
					for(int j =0; j < ItemRand; j++)
					{
						int ItemBagRand = UnityEngine.Random.Range(0,10);
						int itemID =Server.DataTable.MonItemBag[i].ItemBag[ItemBagRand];
						MasterData.FromToUserDataInfo.DropItemID.Add(itemID);
						StringData.instace.GetItemString().Set(itemID);
					}

				}
				break;
			}
		}
	}
	/// <summary>
	/// Writes the stage settings to MasterData before LoadLevel so that the loaded scene can read
	/// them. GameMode 1 marks a stage and 2 marks a raid.
	/// </summary>
	private void OnStageSceneComplete(Object[] obj)
	{
		StopCoroutine("OnGameStart");
		int MapID = Server.DataTable.Stage[selectedStage].MapID;
		int StageInfoID = Server.DataTable.Stage[selectedStage].StageInfoID;
		int missionTypeID = Server.DataTable.Stage[selectedStage].MissionTypeID;
		ServerTableMissionType targetMissionTable = GetInGameMissionTable(missionTypeID);
		if (this.GameScene.ContainsKey(MapID))
		{
			MasterData.GameMode = 1;
			MasterData.MissionTable = targetMissionTable;
			MasterData.MissionIndex = 2;
			MasterData.RegenType = Server.DataTable.Stage[selectedStage].MonstarRegenType;
			MasterData.GetMoney = 0;
			MasterData.Stage = StageInfoID;
			MasterData.StageDay = GetWeatherType(ref MapID);
			// Takes the first digit of StageClassID, for example 3021 gives "3" and so 3.
			MasterData.ClassLevel = int.Parse(Server.DataTable.Stage[selectedStage].StageClassID.ToString().Substring(0, 1));
			MasterData.MapRegenID = Server.DataTable.Stage[selectedStage].MapRegenID;
			MasterData.StageStartPoint = Server.DataTable.Stage[selectedStage].MapRegenIDFront;

			Application.LoadLevel(this.GameScene[MapID]);
		}
	}
	/// <summary>
	/// The raid always uses the first raid table entry, mission type 1 and start point 0. The regen
	/// type and class level still come from selectedStage.
	/// </summary>
	private void OnRaidSceneComplete(Object[] obj)
	{
		int mapID = Server.DataTable.StageSubModeRaid[0].MapID;
		int StageInfoID = 0;
		int missionTypeID = 1;
		ServerTableMissionType targetMissionTable = GetInGameMissionTable(missionTypeID);
		if (this.GameScene.ContainsKey(mapID))
		{
			MasterData.GameMode = 2;
			MasterData.GameModeType = 5;
			MasterData.MissionIndex = 2;
			MasterData.RegenType = Server.DataTable.Stage[selectedStage].MonstarRegenType;
			MasterData.RaidScoreSave = 0;
			MasterData.GetMoney = 0;
			MasterData.Stage = StageInfoID;
			MasterData.StageDay = GetWeatherType(ref mapID);
			MasterData.ClassLevel = int.Parse(Server.DataTable.Stage[selectedStage].StageClassID.ToString().Substring(0, 1));
			MasterData.MapRegenID = 1;
			MasterData.StageStartPoint = 0;
			Application.LoadLevel(this.GameScene[mapID]);
		}
	}

	/// <summary>
	/// The server expects the one-based stage number; its reply goes to
	/// LobbyServer.ResultReadyStamina.
	/// </summary>
	private void OnClickGameStartBtn()
	{
		ServerExtern.ServerInStage(this.selectedStage + 1, LobbyServer.ResultReadyStamina);

	}

	/// <summary>
	/// Same cloning as OpenWindow, but the window is not pushed, gets no depth and does not become
	/// currentWindow, so CloseWindow and Escape do not close it. windowName must match a prefab in
	/// UILobbyList, or _win stays null and the parent assignment throws.
	/// </summary>
	public void OpenMiniWindow(string windowName)
	{
		GameObject _win = null;
		for (int i = 0; i < MasterData.UILobbyList.Length; i++)
		{
			if (MasterData.UILobbyList[i].name == windowName)
			{
				_win = UnityEngine.Object.Instantiate(MasterData.UILobbyList[i]);
				break;
			}
		}
		_win.transform.parent = this.mainMenu.transform;
		_win.transform.localPosition = new Vector3(0f, 0f, 0f);
		_win.transform.localScale = new Vector3(1f, 1f, 1f);
		_win.name = windowName;
		_win.SendMessage("SetWindow", SendMessageOptions.DontRequireReceiver);
	}

	private GameObject GetOpenWindow(string name)
	{

		return this.PushWindowlist.Find((GameObject f) => f.name == name);
	}

	/// <summary>
	/// If the window is already on the stack, it is returned as it is: it keeps its depth and
	/// position in the stack, and currentWindow does not change. Otherwise the prefab whose name
	/// matches is cloned, given the next depth and pushed. For example, the first window gets depth
	/// 5 and the next one gets 11. The prefab must carry a UIPanel.
	/// </summary>
	public GameObject OpenWindow(string windowName)
	{
		GameObject _win = GetOpenWindow(windowName);

		if(_win == null)
		{
			for (int i = 0; i < MasterData.UILobbyList.Length; i++)
			{
				if (MasterData.UILobbyList[i].name == windowName)
				{
					_win = UnityEngine.Object.Instantiate(MasterData.UILobbyList[i]);

					break;
				}
			}
			_win.transform.parent = this.mainMenu.transform;
			_win.transform.localPosition = new Vector3(0f, 0f, 0f);
			_win.transform.localScale = new Vector3(1f, 1f, 1f);
			// The clone is renamed to the bare prefab name so that the name lookups in
			// GetOpenWindow, WindowListInfo and TopDisable find it; Instantiate would otherwise add
			// a "(Clone)" suffix.
			_win.name = windowName;
			_win.SendMessage("SetWindow", SendMessageOptions.DontRequireReceiver);
			UIPanel panel = _win.GetComponent<UIPanel>();
			panel.depth = this.WindowDepth;
			this.WindowDepth += 6;
			this.PushWindowlist.Add(_win);
			this.currentWindow = _win;
		}

		// Map dragging is blocked while any window other than the mission window is open.
		if (this.MapCameraTouch != null)
		{
			if (windowName != "MissionWindow")
			{
				this.MapCameraTouch.enabled = false;
			}
		}
		return _win;
	}

	/// <summary>
	/// Unlike WindowAllClear, this skips the TopDisable restore step and leaves map touch as it is.
	/// </summary>
	public void BackToLobbyFromGame()
	{
		// Pops from the top so that RemoveAt never shifts an entry that has not been visited yet.
		int cnt = this.PushWindowlist.Count - 1;
		for (int i = cnt; i >= 0; i--)
		{
			this.WindowDepth -= 5;
			Object.Destroy(this.PushWindowlist[i]);
			this.PushWindowlist.RemoveAt(i);
		}
	}

	/// <summary>
	/// Pops every window in top-down order, running the TopDisable restore step for each so the
	/// top-bar and sound states unwind in the reverse of the order they were set.
	/// </summary>
	public void WindowAllClear()
	{
		while (this.PushWindowlist.Count > 0)
		{
			int cnt = this.PushWindowlist.Count - 1;
			TopDisable(this.PushWindowlist[cnt].name);
			this.WindowDepth -= 5;
			Object.Destroy(this.PushWindowlist[cnt]);
			this.PushWindowlist.RemoveAt(cnt);
		}

		if (this.MapCameraTouch != null)
		{
			this.MapCameraTouch.enabled = true;
		}
	}

	/// <summary>
	/// Reverses what the opening path did for each window, calling the same CLobbyTopDisable method
	/// with the matching argument or flag. Windows that are not listed need nothing undone.
	/// </summary>
	private void TopDisable(string name)
	{
		switch(name)
		{
		case "MissionWindow":
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Bgm, true, true);
			SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Ready, false, false);
			break;
		case "MoneyBuyWindow":
			CLobbyTopDisable.instace.SetCashAndMoneyCancelBtn("Money");
			break;
		case "StaminaBuyWindow":
			CLobbyTopDisable.instace.SetStaminaOrder(false);
			break;
		case "MyProfileWindow":
			CLobbyTopDisable.instace.SetLevelOrder(false);
			break;
		case "CashBuyWindow":
			CLobbyTopDisable.instace.SetCashAndMoneyCancelBtn("Cash");
			break;
		case "StoreWindow":
			CLobbyTopDisable.instace.SetShopCancelBtn();
			break;
		case "WeaponShop":
			break;
		}
	}

	/// <summary>
	/// Pops the top window and makes the entry below it current, or null when the stack empties. On
	/// an empty stack it opens ExitPopup instead, which gives Escape its exit prompt.
	/// MapCameraTouch must have been set by SetLobby, because an empty stack re-enables it.
	/// </summary>
	public void CloseWindow(bool allRemove = false)
	{
		int cnt = this.PushWindowlist.Count - 1;
		if (cnt >= 0)
		{
			TopDisable(this.PushWindowlist[cnt].name);

			this.WindowDepth -= 5;
			Object.Destroy(this.PushWindowlist[cnt]);
			this.PushWindowlist.RemoveAt(cnt);
			this.currentWindow = cnt > 0 ? this.PushWindowlist[cnt - 1] : null;
		}
		else
		{
			OpenWindow("ExitPopup");
		}

		if (this.PushWindowlist.Count == 0)
		{
			this.MapCameraTouch.enabled = true;
		}
	}

	/// <summary>
	/// Looks for the name under MenuUIRoot, so unlike WindowListInfo it also finds mini windows; it
	/// returns null when there is no match.
	/// </summary>
	public GameObject GetOpenedLobbyWindow(string windowName)
	{
		Transform object_handle = null;
		object_handle = this.mainMenu.transform.FindChild(windowName);
		if(object_handle == null)
		{
			return null;
		}
		return object_handle.gameObject;
	}

	/// <summary>
	/// Only changes the text; the popup's visibility is left as it is.
	/// </summary>
	public void WaitForChangeLabel(string str = "")
	{
		LobbyFunctions.ChangeUILabel(WaitPopup, "Label", str);
	}

	/// <summary>
	/// If the popup is already showing (e.g. "Logging in..." while a reply is awaited), the new text
	/// replaces it without a second fade-in and the hide timer restarts. CancelInvoke clears every
	/// pending Invoke on this object, not just DoMsgDisable.
	/// </summary>
	public void WaitFor(string str = "")
	{
		LobbyFunctions.ChangeUILabel(WaitPopup, "Label", str);
		if(!WaitPopup.activeSelf)
		{
			TweenAlpha tweenAlpha = WaitPopup.transform.FindChild("Panel").GetComponent<TweenAlpha>();
			tweenAlpha.ResetToBeginning();
			tweenAlpha.from = 0;
			tweenAlpha.to = 1;
			tweenAlpha.PlayForward();
			
			WaitPopup.SetActive(true);

		}

		CancelInvoke();
		Invoke("DoMsgDisable", 1.0f);
	}

	/// <summary>
	/// Called by name through the Invoke in WaitFor.
	/// </summary>
	void DoMsgDisable()
	{
		WaitPopup.SetActive(false);
	}

	/// <summary>
	/// Shows the string-table entry for each server error code from 1001 to 1030; codes outside
	/// that range show nothing. Some codes share an entry, for example 1010 and 1011.
	/// </summary>
	public void ErrorCall(int errorCode)
	{
		switch(errorCode)
		{
			case 1001:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190170]);
				break;
			case 1002:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190171]);
				break;
			case 1003:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190172]);
				break;
			case 1004:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190173]);
				break;
			case 1005:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190174]);
				break;
			case 1006:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190175]);
				break;
			case 1007:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190176]);
				break;
			case 1008:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190177]);
				break;
			case 1009:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190178]);
				break;
			case 1010:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190179]);
				break;
			case 1011:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190179]);
				break;
			case 1012:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190150]);
				break;
			case 1013:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190180]);
				break;
			case 1014:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190181]);
				break;
			case 1015:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190182]);
				break;
			case 1016:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190183]);
				break;
			case 1017:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190184]);
				break;
			case 1018:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190185]);
				break;
			case 1019:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190186]);
				break;
			case 1020:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190187]);
				break;
			case 1021:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190188]);
				break;
			case 1022:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190189]);
				break;
			case 1023:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190190]);
				break;
			case 1024:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190191]);
				break;
			case 1025:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190192]);
				break;
			case 1026:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190193]);
				break;
			case 1027:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190194]);
				break;
			case 1028:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190195]);
				break;				
			case 1029:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190196]);
				break;
			case 1030:
				this.WaitFor(StringData.instace.GetCStringTableList().StringID[190196]);
				break;
		}
	}
	/// <summary>
	/// Enable fades the popup in and sets its text. A false value keeps it visible for two more
	/// seconds, with the text swapped after the first second. nowDisable hides the popup first, so
	/// that enabling again restarts the fade from the start.
	/// </summary>
	public void WaitFor(bool Enable, string str = "", bool nowDisable = false)
	{
		if (nowDisable)
			WaitPopup.SetActive(false);

		if(Enable)
		{
			TweenAlpha tweenAlpha = WaitPopup.transform.FindChild("Panel").GetComponent<TweenAlpha>();
			tweenAlpha.ResetToBeginning();
			tweenAlpha.from = 0;
			tweenAlpha.to = 1;
			tweenAlpha.PlayForward();
			WaitPopup.SetActive(Enable);
			LobbyFunctions.ChangeUILabel(WaitPopup, "Label", str);
		}
		else
		{
			StartCoroutine(WaitForDisalbe(str));
		}	
	}

	/// <summary>
	/// Hides the popup at once, but a WaitForDisalbe that is already running or a pending
	/// DoMsgDisable still runs afterwards.
	/// </summary>
	public void WaitForDisable()
	{
		WaitPopup.SetActive(false);
	}

	private IEnumerator WaitForDisalbe(string str)
	{
		yield return new WaitForSeconds(1.0f);
		LobbyFunctions.ChangeUILabel(WaitPopup, "Label", str);
		yield return new WaitForSeconds(1.0f);
		WaitPopup.SetActive(false);
	}

	/// <summary>
	/// Formats the stamina with LobbyFunctions.GetNumberWithComma.
	/// </summary>
	public void SetStamina()
	{
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "TopTopAnchor");
		target = LobbyFunctions.FindChildObject(target, "Stamina");
		LobbyFunctions.ChangeUILabel(target, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Stamina.Stamina));
	}

	/// <summary>
	/// Sends Start to the rank label so that its setup runs again and picks up the current level.
	/// </summary>
	public void SetLevelData()
	{
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "TopTopAnchor");
		target = LobbyFunctions.FindChildObject(target, "Profile");
		target = LobbyFunctions.FindChildObject(target, "Rank");
		target.GetComponent<CLobbyLevelName>().SendMessage("Start", SendMessageOptions.DontRequireReceiver);

	}

	/// <summary>
	/// Refreshes the cash and gold labels from Server.UserData.Currency.
	/// </summary>
	public void SetGameClearReward(int cash = 0, int gold = 0)
	{
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "TopTopAnchor");
		GameObject Cash = LobbyFunctions.FindChildObject(target, "Cash");
		GameObject Gold = LobbyFunctions.FindChildObject(target, "Gold");

		LobbyFunctions.ChangeUILabel(Cash, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Currency.Cash));
		LobbyFunctions.ChangeUILabel(Gold, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Currency.Gold));
	}


	/// <summary>
	/// When bReCoin is true, a value is animated only when it is not -1 and differs from the saved
	/// value in FromToUserDataInfo; for example, gold 1200 against a GoldSave of 1000 bounces the
	/// gold label. The saved values are not updated here. When bReCoin is false, all three labels
	/// are set straight from Server.UserData.
	/// </summary>
	public void SetTopMenuData(bool bReCoin = false, int cash = 0, int gold = 0, int stamina = 0)
	{
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "TopTopAnchor");
		GameObject Cash = LobbyFunctions.FindChildObject(target, "Cash");
		GameObject Gold = LobbyFunctions.FindChildObject(target, "Gold");
		GameObject Stamina = LobbyFunctions.FindChildObject(target, "Stamina");
		if(bReCoin)
		{
			if(cash != -1 && cash != MasterData.FromToUserDataInfo.CashSave)
			{
				StartCoroutine(IAnim(Cash, 1, cash));
			}

			if(gold != -1 && gold != MasterData.FromToUserDataInfo.GoldSave)
			{
				StartCoroutine(IAnim(Gold, 2, gold));
			}

			if(stamina != -1 && stamina != MasterData.FromToUserDataInfo.LobbyUserStamina)
			{
				StartCoroutine(IAnim(Stamina, 3, stamina));
			}

		}
		else
		{
			LobbyFunctions.ChangeUILabel(Cash, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Currency.Cash));
			LobbyFunctions.ChangeUILabel(Gold, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Currency.Gold));
			LobbyFunctions.ChangeUILabel(Stamina, "Value", LobbyFunctions.GetNumberWithComma(Server.UserData.Stamina.Stamina));
		}

	}



	/// <summary>
	/// Waits 0.2 s, writes the new value, then bounces the label from twice its size back to normal
	/// over 0.45 s and plays the money sound.
	/// </summary>
	IEnumerator IAnim(GameObject target, int type, int value)
	{
		yield return new WaitForSeconds(0.2f);
		LobbyFunctions.ChangeUILabel(target, "Value", LobbyFunctions.GetNumberWithComma(value));

		TweenScale tween = TweenScale.Begin(target, 0.45f, new Vector3(2.0f, 2.0f, 2.0f));
		tween.from = new Vector3(2, 2, 2);
		tween.to = new Vector3(1, 1, 1);
		tween.method = UITweener.Method.BounceIn;
		SoundManager.instace.InLobbySound(CDefineManager.SD_GetMoney, true, false);
	}

	/// <summary>
	/// Shows the bullets as "owned/max", for example "30/120", then lets the wait popup fade out.
	/// </summary>
	public void SetBulletData(int bullet, int bulletmax)
	{
		GameObject target = LobbyFunctions.FindChildObject(this.mainMenu, "WeaponInfo");
		LobbyFunctions.ChangeUILabel(target, "OwnedBullets", bullet.ToString() + "/" + bulletmax.ToString());
		LobbyManager.Instance.WaitFor(false);
	}

	public void SetWeaponBuy(int code)//Current무기 구입시 호출
	{
		CWeaponShopManager.Instance.ToServerCallWeaponBuy();
		LobbyManager.Instance.WaitFor(false);

	}

	/// <summary>
	/// The armor level is one-based, so the row index is ArmorLV - 1, clamped to 0 to 99; level 0
	/// reads row 0. GameObject.Find only sees an active ReadyWindow.
	/// </summary>
	public void SetResultArmor()
	{
		GameObject target = GameObject.Find("ReadyWindow");
		LobbyReadyWindow readyWindow = target.GetComponent<LobbyReadyWindow>();
		int index = Server.UserData.User.ArmorLV - 1;
		index = Mathf.Clamp(index, 0, 99);
		readyWindow.OnArmorInfo();
		LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(target, "ArmorValue"), "Value", Server.DataTable.Armor[index].ArmorLV.ToString());
		LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(target, "HP"), "Value", Server.DataTable.Armor[index].ArmorHP.ToString());
		LobbyManager.Instance.WaitFor(false);
	}

	public void SetResultWeaponUprade()
	{
		CWeaponShopManager.Instance.ToServerCallUprade();
	}

	/// <summary>
	/// Routes by the first two digits of the ID: "30" resets a slot in the achievement list and
	/// "35" a slot in the quest list, for example 300012 goes to the achievements. IDs with fewer
	/// than two digits make Substring throw.
	/// </summary>
	public void SetAchievement(int id) //param int = AchievementId
	{
		string idPrefix = id.ToString().Substring(0, 2);
		// The lists are in the quest window, so they are found when a reward comes back, not at login.
		this.AchievementList = LobbyFunctions.FindChildObject(LobbyBase, "Achievement_List");
		this.QuestList = LobbyFunctions.FindChildObject(LobbyBase, "Quest_List");

		if(idPrefix == "30")
		{
			AchievementList.transform.FindChild("Grid").GetComponent<CAchievementSlotList>().ResetSlot(id);
		}
		else if(idPrefix == "35")
		{
			QuestList.transform.FindChild("Grid").GetComponent<CQuestSlotList>().ResetSlot(id);
		}
		
	}
}
