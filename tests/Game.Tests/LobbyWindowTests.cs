/*
 * Lobby window tests open the world map, mission, ready, profile, option, language and exit
 * windows by tapping their UI paths. They check the labels shown, the MasterData values set and
 * what the server keeps. LobbyWindowTest creates and logs in a new account in its constructor;
 * OpenFirstStage taps the first group's icon, and OpenReady goes on to the ready window.
 * LanguageTests derives from LobbyTest instead, choosing its language on the login screen before
 * creating the account.
 */
using UnityEngine;
using Xunit;

/// <summary>The lobby's map and windows after logging in, through the placeholders' own buttons.</summary>
public abstract class LobbyWindowTest : LobbyTest
{
	protected const string Map = "Lobby/MapUIRoot/main/World/Small/";
	protected const string Group1 = Map + "Actor/1/prefSicon_8";
	protected const string Mission = "Lobby/MenuUIRoot/MissionWindow/";
	protected const string Ready = "Lobby/MenuUIRoot/ReadyWindow/";

	protected LobbyWindowTest()
	{
		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
	}

	/// <summary>The first group's stage ring: the next stage to play is chosen and its mission window opens.</summary>
	protected static void OpenFirstStage()
	{
		Tap(Group1);
		Engine.RunSeconds(0.3f);
		Assert.True(Shown(Mission + "MissionText"));
	}

	protected static void OpenReady()
	{
		OpenFirstStage();
		Press(Mission + "GameReady");
		Assert.True(Shown(Ready + "EquipWeapon_1/Name"));
	}

	/// <summary>
	/// Returns the sprite name of the UISprite at path, used for images such as the map and star
	/// icons.
	/// </summary>
	protected static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }
}

public class WorldMapTests : LobbyWindowTest
{
	[Fact]
	public void TheGroupIconOpensTheNextStagesMissionAndLockedStagesIgnoreTaps()
	{
		OpenFirstStage();
		Assert.Equal("InGame_Map1", Sprite(Mission + "mission"));
		Assert.Equal(StringRow(402001), Label(Mission + "MissionText"));
		Assert.Equal(StringRow(190082) + "-1", Label(Mission + "MissionTitleName"));
		Assert.Equal("300", Label(Mission + "rewardBase/Reward1/success/Amount"));
		Assert.Equal("60", Label(Mission + "rewardBase/Reward1/fail/Amount"));
		Assert.Equal("3 " + StringRow(190169), Label(Mission + "rewardBase/Stanmina/Amount"));

		// Stage 2 needs stage 1 cleared (MissionMain 0): its lock stays and a tap on it changes nothing.
		Assert.True(Shown(Group1 + "/stage/2/icon/lock"));
		Assert.False(Shown(Group1 + "/stage/1/icon/lock"));
		Tap(Group1 + "/stage/2");
		Engine.RunSeconds(0.3f);
		Assert.Equal(0, MasterData.LobbySelectStageNum);
		Assert.True(Shown(Mission + "MissionText"));
	}

	[Fact]
	public void AStagesRewardsBeyondTwoOrNoneStillSetUpItsMissionWindow()
	{
		ServerTableReward.Data[] rows = Server.DataTable.Reward[0].Reward;
		ServerTableReward.Data extra = new ServerTableReward.Data { ItemID = 700001, SuccessValue = 5 };
		// Stage 1's reward rows become three, one of them the original first row, so the window
		// switches to its Reward2 layout: the extra row shows 5 and the original row shows 300.
		Server.DataTable.Reward[0].Reward = new[] { rows[0], extra, extra };
		OpenFirstStage();
		Assert.Equal("5", Label(Mission + "rewardBase/Reward2/success/1/Amount"));
		Assert.Equal("300", Label(Mission + "rewardBase/Reward2/success/2/Amount"));
		Assert.Equal("3 " + StringRow(190169), Label(Mission + "rewardBase/Stanmina/Amount"));

		// An empty row beside the extra one leaves neither reward layout shown, though the stamina
		// cost still is; tapping stage 1 again reloads the window.
		Server.DataTable.Reward[0].Reward = new[] { new ServerTableReward.Data(), extra };
		Tap(Group1 + "/stage/1");
		Engine.RunSeconds(0.3f);
		Assert.False(Shown(Mission + "rewardBase/Reward1") || Shown(Mission + "rewardBase/Reward2"));
		Assert.Equal("3 " + StringRow(190169), Label(Mission + "rewardBase/Stanmina/Amount"));
	}

	[Fact]
	public void TheRaidIconReplacesTheMissionWindowWithTheRaidsWithItsRewardLayout()
	{
		OpenFirstStage();
		Tap(Map + "Raid/1");
		Engine.RunSeconds(0.3f);
		Assert.False(Shown(Mission + "MissionText"));
		Assert.Equal(StringRow(402001), Label("Lobby/MenuUIRoot/RaidMissionWindow/MissionText"));
		Assert.True(Shown("Lobby/MenuUIRoot/RaidMissionWindow/rewardBase/Reward1"));
		Assert.False(Shown("Lobby/MenuUIRoot/RaidMissionWindow/rewardBase/Reward2"));
	}
}

public class ReadyWindowTests : LobbyWindowTest
{
	[Fact]
	public void TheReadyWindowShowsTheWeaponsAndUpgradesTheArmorForGold()
	{
		OpenReady();
		Assert.Equal(StringRow(100100), Label(Ready + "EquipWeapon_1/Name"));
		Assert.Equal("15/150", Label(Ready + "EquipWeapon_1/NumOfBullets"));
		Assert.Equal(StringRow(100300), Label(Ready + "EquipWeapon_2/Name"));
		Assert.Equal("Star-off", Sprite(Ready + "EquipWeapon_2/Star/1"));
		Assert.Equal("1", Label(Ready + "ArmorValue/Value"));
		Assert.Equal("300", Label(Ready + "UpgradeCost/Gold/Value"));

		Tap(Ready + "ArmorUpgrade");
		RunUntil(() => Label(Ready + "ArmorValue/Value") == "2");
		// One upgrade takes armor to 2, HP to 110 and the next cost to 600; the 300 paid leaves
		// 4,700 of the 5,000 gold.
		Assert.Equal("110", Label(Ready + "HP/Value"));
		Assert.Equal("600", Label(Ready + "UpgradeCost/Gold/Value"));
		Engine.RunSeconds(0.3f);
		Assert.Equal("4,700", Label(TopBar + "Gold/Value"));
	}

	[Fact]
	public void TheSwappedWeaponOrderIsKeptByTheServer()
	{
		OpenReady();
		Tap(Ready + "ChangeWeaponOrder");
		Assert.Equal(StringRow(100300), Label(Ready + "EquipWeapon_1/Name"));
		// The swap is sent to the server; the restart and fresh login below show the order read
		// back from it.
		RunUntil(() => Server.UserData.User.EquipWeaponR == 100300);

		Restart();
		Tap("Login/bg/loginBase/CenterAnchor/login");
		WaitForLobby();
		OpenReady();
		Assert.Equal(StringRow(100300), Label(Ready + "EquipWeapon_1/Name"));
		Assert.Equal(StringRow(100100), Label(Ready + "EquipWeapon_2/Name"));
	}

	[Fact]
	public void ASlotCyclesThroughTheOwnedWeaponsTheOtherSlotDoesNotHold()
	{
		// Buying 100400 through the server directly gives the account three owned weapons.
		ServerExtern.ServerBuyWeapon(100400);
		RunUntil(() => Server.UserData.WeaponList.Length == 3);
		OpenReady();
		Tap(Ready + "EquipWeapon_1");
		// Slot 1 cycles 100100, 100400, 100100, skipping 100300 because slot 2 holds it; the
		// equipped pair in MasterData is left as it was.
		Assert.Equal(StringRow(100400), Label(Ready + "EquipWeapon_1/Name"));
		Tap(Ready + "EquipWeapon_1");
		Assert.Equal(StringRow(100100), Label(Ready + "EquipWeapon_1/Name"));
		Assert.Equal(new[] { 100100, 100300 }, MasterData.FromToUserDataInfo.EquippedWeapon);
	}

	[Fact]
	public void AnEmptyFirstSlotShowsItsDataOnceATapFillsIt()
	{
		ServerExtern.ServerBuyWeapon(100400);
		RunUntil(() => Server.UserData.WeaponList.Length == 3);
		// This equip call leaves the server's right weapon at 0, so after a restart slot 1 opens
		// empty with its data panel hidden.
		ServerExtern.ServerEquip(100300, 0, LobbyServer.ResultWeaponEquip);
		RunUntil(() => Server.UserData.User.EquipWeaponR == 0);
		Restart();
		Tap("Login/bg/loginBase/CenterAnchor/login");
		WaitForLobby();
		OpenReady();
		Assert.False(Shown(Ready + "EquipWeapon_1/data"));

		Tap(Ready + "EquipWeapon_1");
		// The first tap fills the empty slot with 100100.
		Assert.Equal(StringRow(100100), Label(Ready + "EquipWeapon_1/Name"));
		Assert.True(Shown(Ready + "EquipWeapon_1/data"));
	}

	[Fact]
	public void ABoosterIsSelectedForTheMissionAndAReopenedWindowStartsWithNone()
	{
		OpenReady();
		Tap(Ready + "Items2/3");
		// Selecting booster 3 puts item 700007 in the mission's booster list, enables its use mark
		// and shows its quantity as 0; tapping it again and then booster 5 leaves only 700009.
		Assert.Equal(new[] { 700007 }, MasterData.FromToUserDataInfo.UseBoosterItem);
		Assert.True(Find(Ready + "Items2/3/use").GetComponent<UISprite>().enabled);
		Assert.Equal("0", Label(Ready + "Items2/3/Quantity"));
		Tap(Ready + "Items2/3");
		Tap(Ready + "Items2/5");
		Assert.Equal(new[] { 700009 }, MasterData.FromToUserDataInfo.UseBoosterItem);

		Press(Ready + "CloseBtn");
		Press(Mission + "GameReady");
		// Closing and reopening the ready window clears the selection and shows booster 5's
		// quantity as 1 again.
		Assert.Empty(MasterData.FromToUserDataInfo.UseBoosterItem);
		Assert.False(Find(Ready + "Items2/5/use").GetComponent<UISprite>().enabled);
		Assert.Equal("1", Label(Ready + "Items2/5/Quantity"));
	}
}

public class GameStartTests : LobbyWindowTest
{
	[Fact]
	public void StartingTheStageSpendsItsStaminaAndLoadsItsLevelWithItsMissionAndDrops()
	{
		OpenReady();
		Press(Ready + "GameStart");
		// Starting stage 1 takes 3 of the 30 stamina; the loading screen shows, and after 3.5 s of
		// game time the level is InGame_Map1 with the stage's mission settings in MasterData.
		RunUntil(() => Label(TopBar + "Stamina/Value") == "27");
		Assert.True(Shown("Dont/GameLoading/TargetBase"));
		Engine.RunSeconds(3.5f);
		Assert.Equal("InGame_Map1", Application.loadedLevelName);
		Assert.False(Shown(TopBar + "Stamina/Value"));
		Assert.Equal(1, MasterData.GameMode);
		Assert.Equal(1, MasterData.MissionTable.MissionTypeID);
		Assert.Equal(2, MasterData.RegenType);
		Assert.Equal(1, MasterData.ClassLevel);
		Assert.Equal(1, MasterData.StageDay);
		// Stage 1 drops one to three items of its bag (MonItemBag 1).
		int[] bag = System.Array.Find(Server.DataTable.MonItemBag, b => b.MonItemBagID == 1).ItemBag;
		Assert.InRange(MasterData.FromToUserDataInfo.DropItemID.Count, 1, 3);
		Assert.All(MasterData.FromToUserDataInfo.DropItemID, id => Assert.Contains(id, bag));
	}

	[Fact]
	public void StartingWithoutEnoughStaminaShowsTheServersMessageAndStaysInTheLobby()
	{
		// Ten starts of stage 1 (3 stamina each) spend the new account's 30.
		for (int i = 0; i < 10; i++)
		{
			bool done = false;
			// Each call waits for its reply through the callback before the next is sent.
			ServerExtern.ServerInStage(1, seq => done = true);
			RunUntil(() => done);
		}
		OpenReady();
		Press(Ready + "GameStart");
		RunUntil(() => Shown(Message) && Label(Message) == StringRow(190176));
		// After the loading time a start would take, the level is still the lobby and the start
		// button is shown again.
		Engine.RunSeconds(3.5f);
		Assert.Equal("Lobby", Application.loadedLevelName);
		Assert.True(Shown(Ready + "GameStart"));
	}
}

public class ProfileTests : LobbyWindowTest
{
	const string Profile = "Lobby/MenuUIRoot/MyProfileWindow/";

	[Fact]
	public void TheProfileShowsTheUserTheExpBarTheCountersAndThePotionsOwned()
	{
		Press(TopBar + "Profile");
		Assert.Equal("alice1", Label(Profile + "UserName"));
		Assert.Equal("Lv.1", Label(Profile + "Level"));
		// A new account is level 1 with 0 of 100 exp, and the access count label ends in 1 for the
		// first login.
		Assert.Equal("(0/100)", Label(Profile + "RankProgress/Value"));
		Assert.EndsWith("]1", Label(Profile + "Counters/Profile_AccessCount"));
		Assert.Equal("1", Label(Profile + "Potions/1/Quantity"));
		Assert.Equal("0", Label(Profile + "Potions/4/Quantity"));
		Assert.Equal(StringRow(190049) + "2000" + StringRow(190050), Label(Profile + "Potions/4/Description"));
		Assert.True(Shown("Lobby/MenuUIRoot/MainMenu/top"));

		// Closing the profile also hides the main menu's top bar, which the profile showed.
		Press(Profile + "CloseBtn");
		Assert.False(Shown(Profile + "UserName"));
		Assert.False(Shown("Lobby/MenuUIRoot/MainMenu/top"));
	}
}

public class OptionTests : LobbyWindowTest
{
	const string Options = "Lobby/MenuUIRoot/OptionWindow/";

	/// <summary>
	/// Sets a UIScrollBar value directly, as a drag would.
	/// </summary>
	static void Slide(string path, float value) { Find(Options + path).GetComponent<UIScrollBar>().value = value; }

	[Fact]
	public void OptionsAreKeptAppliedToTheSoundAndShownAgainAndLogoutForgetsTheAccount()
	{
		Press("Lobby/MenuUIRoot/MainMenu/BottomMenu/Option");
		Assert.Equal("alice1", Label(Options + "Logout/UserIDLabel"));
		Slide("EffectSoundScroll", 0.3f);
		Slide("BGSoundScroll", 0.6f);
		Slide("DragSensitivityScroll", 0.8f);
		Tap(Options + "LowButton");
		Tap(Options + "EffectSound");
		Assert.Equal("OFF", Label(Options + "EffectSound/Label"));
		Assert.True(Shown(Options + "LowButton/LowCheck"));
		Assert.False(Shown(Options + "HighButton/HighCheck"));

		AudioSource[] sources = SoundManager.instace.GetComponents<AudioSource>();
		// The music source takes volume 0.6 unmuted and the effect source 0.3, and with effects
		// switched off every source not at 0.6 is muted; a drag sensitivity of 0.8 gives a
		// joystick speed of 1.3.
		Assert.Contains(sources, s => s.volume == 0.6f && !s.mute);
		Assert.Contains(sources, s => s.volume == 0.3f);
		Assert.All(sources, s => Assert.True(s.volume == 0.6f || s.mute));
		Assert.Equal(1.3f, CScreenController.JoystickSpeed, 3);

		Press(Options + "CloseBtn");
		// Reopening the window reads the kept values back onto the sliders and the quality check
		// mark.
		Press("Lobby/MenuUIRoot/MainMenu/BottomMenu/Option");
		Assert.Equal(0.3f, Find(Options + "EffectSoundScroll").GetComponent<UIScrollBar>().value);
		Assert.Equal(0.8f, Find(Options + "DragSensitivityScroll").GetComponent<UIScrollBar>().value);
		Assert.True(Shown(Options + "LowButton/LowCheck"));

		Tap(Options + "Logout/LogoutButton");
		// After logging out and restarting, the login label is empty while the sound settings stay
		// in PlayerPrefs.
		Restart();
		Assert.Equal("", Label("Login/bg/loginBase/CenterAnchor/login/Label"));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("BGMVolume"));
		Assert.Equal("OFF", PlayerPrefs.GetString("EffectSound"));
	}
}

public class LanguageTests : LobbyTest
{
	const string Languages = "Login/bg/languageBase/";

	[Fact]
	public void AChosenLanguageRewritesTheLabelsShownAfterIt()
	{
		Tap("Login/bg/loginBase/RightBottomAnchor/LanguageBtn");
		Assert.False(Shown("Login/bg/loginBase"));
		// The language panel replaces the login panel and starts with English checked.
		Assert.True(Shown(Languages + "English/checked"));
		Tap(Languages + "German");
		Assert.True(Shown(Languages + "German/checked"));
		Assert.False(Shown(Languages + "English/checked"));
		Tap(Languages + "ConfirmBtn");
		Assert.False(Shown(Languages + "ConfirmBtn"));

		CreateAccount("alice1", "secret1", "secret1");
		WaitForLobby();
		Tap("Lobby/MapUIRoot/main/World/Small/Actor/1/prefSicon_8");
		Engine.RunSeconds(0.3f);
		// The German choice is saved in PlayerPrefs, and the mission window's campaign title is
		// written in German.
		Assert.Equal("Kampagne-1", Label("Lobby/MenuUIRoot/MissionWindow/CampaignTitleName"));
		Assert.Equal("German", PlayerPrefs.GetString("Language"));
	}
}

public class ExitTests : LobbyWindowTest
{
	const string Exit = "Lobby/MenuUIRoot/ExitPopup/";

	static void Escape()
	{
		// Taps Escape and runs two frames so the lobby can act on it.
		Input.TapKey(KeyCode.Escape);
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void EscapeClosesTheTopWindowAndOnAnEmptyLobbyAsksBeforeQuitting()
	{
		Press(TopBar + "Profile");
		// The first Escape closes the open profile window without bringing up the exit popup.
		Escape();
		Assert.False(Shown("Lobby/MenuUIRoot/MyProfileWindow"));
		Assert.False(Shown(Exit + "YesBtn"));

		// With no window open, Escape shows the exit popup; No closes it, and Yes requests the
		// quit.
		Escape();
		Assert.Equal(StringRow(190012), Label(Exit + "YesBtn/YesButtonName"));
		Tap(Exit + "NoBtn");
		Engine.Frame();
		Assert.False(Shown(Exit + "YesBtn"));

		Escape();
		Tap(Exit + "YesBtn");
		Assert.True(Engine.QuitRequested);
	}
}
