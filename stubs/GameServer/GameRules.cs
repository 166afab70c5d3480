// Stand-in for the game server's rules: answers each request seq from GameServerData.json and the accounts kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

// CODE values of error replies ({"CTR":seq,"CODE":code,"DATA":["message"]}). LobbyManager.ErrorCall shows
// StringID 190170 + (code - 1001) for them (1010 and 1011 share 190179, 1012 shows 190150, 1029/1030 show 190196).
public static class ErrorCode
{
	public const int BadRequest = 1001;       // unknown seq, missing or malformed field
	public const int NoAccount = 1002;        // no account for Channel + ChannelID (login, and every later request)
	public const int IdTaken = 1003;          // create: that ChannelID already exists
	// 1004 is the client's own code for "no answer / unreadable reply"; the server never sends it.
	public const int NoGold = 1005;
	public const int NoCash = 1006;
	public const int NoStamina = 1007;
	public const int NoParts = 1008;          // weapon upgrade: a required part is missing or short
	public const int WeaponOwned = 1009;      // buy weapon: already owned
	public const int WeaponNotOwned = 1010;   // equip, upgrade or magazine of a weapon the account lacks
	public const int WeaponUnknown = 1011;    // not in the weapon table, or not for sale
	public const int WrongPassword = 1012;    // login: password differs (ErrorCall shows 190150)
	public const int MaxLevel = 1014;         // weapon LV 4 or the last armor level
	public const int NotOnSale = 1015;        // unknown store row, item or gift coin
	public const int BillingOnly = 1016;      // store row priced in real money (PriceType 1): only billing sells it
	public const int BadMissionReport = 1018; // MissionData unreadable or naming no stage / raid round
	public const int RewardNotReady = 1019;   // achievement / day quest not complete or already claimed
	public const int GiftNotReady = 1020;     // gift coin still cooling down
	public const int BillingRefused = 1021;   // 61002: this stand-in verifies no receipt
}

public class GameError : Exception
{
	public readonly int Code;
	public GameError(int code, string message) : base(message) { Code = code; }
}

// The data file: {"NewAccount": {...}, "Server": {...}, "Table": <ServerDataTable>}.
public class GameServerData
{
	public NewAccountData NewAccount;
	public ServerSettings Server;
	public ServerDataTable Table;
}

public class NewAccountData
{
	public int UserLV, UserExp, ArmorLV, MissionMain, Cash, Gold, Stamina, EquipWeaponR, EquipWeaponL;
	public ServerDataWeapon[] WeaponList;
	public ServerDataItem[] ItemList;
}

public class ServerSettings
{
	public int HeadShotGold, BoughtWeaponMagazines;
	public GiftDayCoinData[] GiftDayCoin; // in the order of Server.UserData.GiftDayCoinTime
}

public class GiftDayCoinData
{
	public int GiftDayCoinID, Gold, Cash, CoolTime;
}

public class Account
{
	public int Channel;
	public string ChannelID, Password;
	public ServerDataUser User;
	public int Cash, Gold, Stamina;
	public List<ServerDataItem> Items = new List<ServerDataItem>();
	public List<ServerDataWeapon> Weapons = new List<ServerDataWeapon>();
	public ServerDataAccumulateDay Day;
	public ServerDataAccumulateUser Total;
	public HashSet<int> ClaimedAchievements = new HashSet<int>(), ClaimedQuests = new HashSet<int>();
	public Dictionary<int, long> GiftNext = new Dictionary<int, long>();
}

public class GameRules
{
	// Item.ItemType as this server reads it: what receiving the item does.
	const int ItemGold = 1, ItemCash = 2, ItemStamina = 3;
	// Store.PriceType: 1 real money (billing only), 2 Gold, 3 Cash (as CBuyPopup.SetInfo and CBuyWindowButton read it).
	// Weapon.PriceType: 1 Gold, 2 Cash (icon_USD / icon_Gold in CWeaponShopList, read the same way).
	const int Grenade = 700003, FirstAidKit = 700004, PartClass = 5;
	// DayQuest.Quest[].QuestType n counts ServerDataAccumulateDay field n; AchievementType n counts ServerDataAccumulateUser field n.
	static readonly string[] DayCounters = { "DayMainMissionClearCount", "DayMassacreClearCount", "DaySurvivalClearCount",
		"DayProtectionClearCount", "DayCashToGoldCount", "DayWeaponUpgradeCount", "DayGachaCount", "DayArmorUpgradeCount",
		"DayZombiKillCount", "DayLvUpPotionCount", "DayUseBombCount", "DayUseEmergencyCount", "DayGetPieceCount" };
	static readonly string[] UserCounters = { "UserAccessCount", "UserBuyWeaponCount", "UserExchangeCashCount",
		"UserWeaponUpgradeCount", "UserArmorupgradeCount", "UserItemUseCount", "UserBuyItemCount", "UserGachaCount",
		"UserZombiKillCount", "UserHeadShotCount", "UserBossKillCount", "UserMainMissionClearCount", "UserMassacreClearCount",
		"UserSurvivalClearCount", "UserProtectionClearCount", "UserCashToStaminaCount", "UserCashToCoinCount", "UserBuyBombCount",
		"UserBuyEmergencyCount", "UserObjectDestroyCount", "UserUseExpPotionCount", "UserUseBombCount", "UserUseEmergencyCount" };

	public readonly GameServerData Data;
	public Func<long> Clock = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	readonly string tableJson;
	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	readonly Dictionary<int, ServerTableWeapon> weapons = new Dictionary<int, ServerTableWeapon>();
	readonly HashSet<int> weaponBases = new HashSet<int>();
	readonly Dictionary<int, ServerTableStore> store = new Dictionary<int, ServerTableStore>();
	readonly Dictionary<int, ServerTableItem> items = new Dictionary<int, ServerTableItem>();
	readonly Dictionary<int, ServerTableReward> rewards = new Dictionary<int, ServerTableReward>();
	readonly Dictionary<int, ServerTableStage> stages = new Dictionary<int, ServerTableStage>();
	readonly Dictionary<int, ServerTableMissionType> missionTypes = new Dictionary<int, ServerTableMissionType>();
	int tidCount;

	public GameRules(string json)
	{
		Data = JsonMapper.ToObject<GameServerData>(json);
		ServerDataTable t = Data.Table;
		// The shop lists every fourth weapon row: base ID, then its LV 2..4 rows at base + 1..3.
		for (int i = 0; i < t.Weapon.Length; i++) {
			weapons[t.Weapon[i].WeaponID] = t.Weapon[i];
			if (i % 4 == 0) weaponBases.Add(t.Weapon[i].WeaponID);
		}
		foreach (ServerTableStore s in t.Store) store[s.StoreID] = s;
		foreach (ServerTableItem it in t.Item) items[it.ItemID] = it;
		foreach (ServerTableReward r in t.Reward) rewards[r.RewardID] = r;
		foreach (ServerTableStage s in t.Stage) stages[s.StageNo] = s;
		foreach (ServerTableMissionType m in t.MissionType) missionTypes[m.MissionTypeID] = m;
		tableJson = JsonMapper.ToJson(t);
	}

	public int AccountCount { get { return accounts.Count; } }

	// Answers one request: the reply JSON (before gzip).
	public string Handle(IDictionary<string, string> form, out int code)
	{
		int seq = 0;
		try {
			seq = Int(form, "seq");
			string data = Dispatch(seq, form);
			code = 1000;
			return "{\"CTR\":" + seq + ",\"CODE\":1000,\"DATA\":" + data + "}";
		}
		catch (GameError e) {
			code = e.Code;
			return Error(seq, e.Code, e.Message);
		}
		catch (Exception e) {
			code = ErrorCode.BadRequest;
			return Error(seq, code, e.GetType().Name + ": " + e.Message);
		}
	}

	static string Error(int seq, int code, string message)
	{
		return "{\"CTR\":" + seq + ",\"CODE\":" + code + ",\"DATA\":" + JsonMapper.ToJson(new[] { message }) + "}";
	}

	string Dispatch(int seq, IDictionary<string, string> form)
	{
		switch (seq) {
			case 11000: return tableJson;
			case 10000: return Json(Create(form));
			case 10001: return Json(Login(form));
			case 20001: Find(form); return Json(new ServerDataNull());
			case 30000: return Json(BuyWeapon(Find(form), Int(form, "WeaponID")));
			case 30003: return Json(Equip(Find(form), Int(form, "EquipL"), Int(form, "EquipR")));
			case 31000: return Json(ArmorUp(Find(form)));
			case 31001: return Json(WeaponUp(Find(form), Int(form, "WeaponID"), Int(form, "CostType")));
			case 40000: return Json(InStage(Find(form), Int(form, "StageID")));
			case 40001: return Json(MissionClear(Find(form), Str(form, "MissionData")));
			case 50001: return Json(ClaimAchievement(Find(form), Int(form, "AchievementID")));
			case 50002: return Json(ClaimDayQuest(Find(form), Int(form, "DayQuestID")));
			case 60001: return Json(BuyItem(Find(form), Int(form, "StoreID"), Int(form, "Count")));
			case 61001: Find(form); return Json(new ServerDataTID { TID = "TID" + Clock() + "-" + (++tidCount) });
			case 61002: Find(form); throw new GameError(ErrorCode.BillingRefused, "billing receipts are not accepted by this server");
			case 70002: return Json(GiftDayCoin(Find(form), Int(form, "GiftDayCoinID")));
		}
		throw new GameError(ErrorCode.BadRequest, "unknown seq " + seq);
	}

	static string Json(object o) { return JsonMapper.ToJson(o); }

	static string Str(IDictionary<string, string> form, string key)
	{
		string v;
		if (!form.TryGetValue(key, out v) || v == null) throw new GameError(ErrorCode.BadRequest, "missing field " + key);
		return v;
	}

	static int Int(IDictionary<string, string> form, string key)
	{
		int v;
		if (!int.TryParse(Str(form, key).Trim(), out v)) throw new GameError(ErrorCode.BadRequest, "field " + key + " is not a number");
		return v;
	}

	static string Key(int channel, string id) { return channel + ":" + id; }

	Account Find(IDictionary<string, string> form)
	{
		Account a;
		if (!accounts.TryGetValue(Key(Int(form, "Channel"), Str(form, "ChannelID")), out a))
			throw new GameError(ErrorCode.NoAccount, "no account " + Str(form, "ChannelID"));
		return a;
	}

	// ---- account ----

	ServerUserData Create(IDictionary<string, string> form)
	{
		int channel = Int(form, "Channel");
		string id = Str(form, "ChannelID"), pass = Str(form, "Password");
		if (accounts.ContainsKey(Key(channel, id))) throw new GameError(ErrorCode.IdTaken, "ID " + id + " already exists");
		NewAccountData n = Data.NewAccount;
		Account a = new Account { Channel = channel, ChannelID = id, Password = pass, Cash = n.Cash, Gold = n.Gold, Stamina = n.Stamina };
		a.User = new ServerDataUser { NickName = id, UserLV = n.UserLV, UserExp = n.UserExp, ArmorLV = n.ArmorLV,
			MissionMain = n.MissionMain, EquipWeaponR = n.EquipWeaponR, EquipWeaponL = n.EquipWeaponL };
		if (n.WeaponList != null) a.Weapons.AddRange(n.WeaponList);
		if (n.ItemList != null) a.Items.AddRange(n.ItemList);
		accounts[Key(channel, id)] = a;
		return SignIn(a);
	}

	ServerUserData Login(IDictionary<string, string> form)
	{
		Account a;
		if (!accounts.TryGetValue(Key(Int(form, "Channel"), Str(form, "ChannelID")), out a))
			throw new GameError(ErrorCode.NoAccount, "no account " + Str(form, "ChannelID"));
		if (a.Password != Str(form, "Password")) throw new GameError(ErrorCode.WrongPassword, "wrong password");
		return SignIn(a);
	}

	ServerUserData SignIn(Account a)
	{
		a.Total.UserAccessCount++;
		a.User.AccessTime = (int)Clock();
		return new ServerUserData {
			User = a.User, Currency = Currency(a), Stamina = Stamina(a), ItemList = a.Items.ToArray(), WeaponList = a.Weapons.ToArray(),
			Achievement = ReadyAchievements(a), DayQuest = ReadyQuests(a), GiftDayCoinTime = GiftTimes(a),
			AccumulateDay = a.Day, AccumulateUser = a.Total, Mail = new ServerDataMail[0]
		};
	}

	static ServerDataCurrency Currency(Account a) { return new ServerDataCurrency { Cash = a.Cash, Gold = a.Gold }; }

	static ServerDataStamina Stamina(Account a) { return new ServerDataStamina { Stamina = a.Stamina }; }

	// ---- items and currencies ----

	int ItemCount(Account a, int id)
	{
		int i = a.Items.FindIndex(x => x.ItemID == id);
		return i < 0 ? 0 : a.Items[i].Count;
	}

	void AddItem(Account a, int id, int count)
	{
		int i = a.Items.FindIndex(x => x.ItemID == id);
		if (i < 0) { if (count > 0) a.Items.Add(new ServerDataItem { ItemID = id, Count = count }); return; }
		a.Items[i] = new ServerDataItem { ItemID = id, Count = Math.Max(0, a.Items[i].Count + count) };
	}

	// Receiving an item: Gold, Cash or Stamina by its ItemType, anything else goes to the inventory.
	void Give(Account a, int id, int count)
	{
		if (id == 0 || count <= 0) return;
		ServerTableItem it;
		int type = items.TryGetValue(id, out it) ? it.ItemType : 0;
		if (type == ItemGold) a.Gold += count;
		else if (type == ItemCash) a.Cash += count;
		else if (type == ItemStamina) a.Stamina += count;
		else AddItem(a, id, count);
	}

	void Pay(Account a, bool cash, int amount)
	{
		if (cash) {
			if (a.Cash < amount) throw new GameError(ErrorCode.NoCash, "needs " + amount + " cash, has " + a.Cash);
			a.Cash -= amount;
		}
		else {
			if (a.Gold < amount) throw new GameError(ErrorCode.NoGold, "needs " + amount + " gold, has " + a.Gold);
			a.Gold -= amount;
		}
	}

	void GiveReward(Account a, int rewardID, bool success)
	{
		ServerTableReward r;
		if (!rewards.TryGetValue(rewardID, out r) || r.Reward == null) return;
		foreach (ServerTableReward.Data d in r.Reward) Give(a, d.ItemID, success ? d.SuccessValue : d.FailureValue);
	}

	// UserExp is the experience inside the current level; LevelExp[Lv].Exp is what that level needs. The last row is the cap.
	void AddExp(Account a, int exp)
	{
		ServerTableLevelExp[] levels = Data.Table.LevelExp;
		int top = levels.Max(l => l.Lv);
		a.User.UserExp += Math.Max(0, exp);
		while (true) {
			int i = Array.FindIndex(levels, l => l.Lv == a.User.UserLV);
			if (i < 0) return;
			if (a.User.UserLV >= top) { a.User.UserExp = Math.Min(a.User.UserExp, levels[i].Exp); return; }
			if (a.User.UserExp < levels[i].Exp) return;
			a.User.UserExp -= levels[i].Exp;
			a.User.UserLV++;
		}
	}

	// ---- weapons and armor ----

	ServerTableWeapon WeaponRow(int id)
	{
		ServerTableWeapon w;
		if (!weapons.TryGetValue(id, out w)) throw new GameError(ErrorCode.WeaponUnknown, "no weapon row " + id);
		return w;
	}

	int OwnedIndex(Account a, int id)
	{
		int i = a.Weapons.FindIndex(w => w.ID == id);
		if (i < 0) throw new GameError(ErrorCode.WeaponNotOwned, "weapon " + id + " not owned");
		return i;
	}

	ServerDataBuyWeapon BuyWeapon(Account a, int id)
	{
		if (!weaponBases.Contains(id)) throw new GameError(ErrorCode.WeaponUnknown, "weapon " + id + " is not sold");
		ServerTableWeapon w = WeaponRow(id);
		if (a.Weapons.Exists(x => x.ID == id)) throw new GameError(ErrorCode.WeaponOwned, "weapon " + id + " already owned");
		Pay(a, w.PriceType == 2, w.PriceValue);
		a.Weapons.Add(new ServerDataWeapon { ID = id, LV = 1, Bullet = w.Magazine, TotalBullet = w.Magazine * Data.Server.BoughtWeaponMagazines });
		a.Total.UserBuyWeaponCount++;
		return new ServerDataBuyWeapon { Currency = Currency(a), WeaponList = a.Weapons.ToArray() };
	}

	// EquipL is the client's slot 1, EquipR its slot 0; 0 leaves a slot empty.
	ServerDataUser Equip(Account a, int left, int right)
	{
		if (left != 0) OwnedIndex(a, left);
		if (right != 0) OwnedIndex(a, right);
		a.User.EquipWeaponL = left;
		a.User.EquipWeaponR = right;
		return a.User;
	}

	// Armor row ArmorLV - 1 is the current level; row ArmorLV holds the costs of the next one (both columns are charged).
	ServerDataArmorUP ArmorUp(Account a)
	{
		ServerTableArmor[] rows = Data.Table.Armor;
		int lv = a.User.ArmorLV;
		if (lv >= rows.Length || lv >= 99) throw new GameError(ErrorCode.MaxLevel, "armor is at the last level");
		ServerTableArmor next = rows[lv];
		if (a.Gold < next.ArmorUpgradeCostGold) throw new GameError(ErrorCode.NoGold, "needs " + next.ArmorUpgradeCostGold + " gold");
		if (a.Cash < next.ArmorUpgradeCostCash) throw new GameError(ErrorCode.NoCash, "needs " + next.ArmorUpgradeCostCash + " cash");
		a.Gold -= next.ArmorUpgradeCostGold;
		a.Cash -= next.ArmorUpgradeCostCash;
		a.User.ArmorLV = next.ArmorLV;
		a.Total.UserArmorupgradeCount++;
		a.Day.DayArmorUpgradeCount++;
		return new ServerDataArmorUP { User = a.User, Currency = Currency(a) };
	}

	// The row of the current level (base + LV - 1) holds the upgrade costs and parts; CostType 2 pays the cash column, else gold.
	ServerDataWeaponUP WeaponUp(Account a, int id, int costType)
	{
		int i = OwnedIndex(a, id);
		ServerDataWeapon owned = a.Weapons[i];
		if (owned.LV >= 4) throw new GameError(ErrorCode.MaxLevel, "weapon " + id + " is at LV 4");
		ServerTableWeapon w = WeaponRow(id + owned.LV - 1);
		WeaponRow(id + owned.LV);
		List<ServerTableWeapon.data> parts = new List<ServerTableWeapon.data>();
		foreach (ServerTableWeapon.data p in w.Parts ?? new ServerTableWeapon.data[0]) {
			if (p.UpgradeItemID == 0) break;
			if (ItemCount(a, p.UpgradeItemID) < p.UpgradeItemCount)
				throw new GameError(ErrorCode.NoParts, "needs " + p.UpgradeItemCount + " of part " + p.UpgradeItemID);
			parts.Add(p);
		}
		Pay(a, costType == 2, costType == 2 ? w.UpgradeCostCash : w.UpgradeCostGold);
		foreach (ServerTableWeapon.data p in parts) AddItem(a, p.UpgradeItemID, -p.UpgradeItemCount);
		owned.LV++;
		a.Weapons[i] = owned;
		a.Total.UserWeaponUpgradeCount++;
		a.Day.DayWeaponUpgradeCount++;
		return new ServerDataWeaponUP { Currency = Currency(a), WeaponList = a.Weapons.ToArray(), ItemList = a.Items.ToArray() };
	}

	// ---- store ----

	// Count is the number of packs (StoreSaleValue of ItemID each) at Price each.
	ServerDataBuyItem BuyItem(Account a, int storeID, int count)
	{
		ServerTableStore s;
		if (!store.TryGetValue(storeID, out s)) throw new GameError(ErrorCode.NotOnSale, "no store row " + storeID);
		if (s.PriceType == 1) throw new GameError(ErrorCode.BillingOnly, "store row " + storeID + " is sold through billing only");
		if (s.PriceType != 2 && s.PriceType != 3) throw new GameError(ErrorCode.NotOnSale, "store row " + storeID + " has no price type");
		int packs = count;
		Pay(a, s.PriceType == 3, checked(s.Price * packs));
		Give(a, s.ItemID, s.StoreSaleValue * packs);
		Give(a, s.BunusItemID, s.BunusValue * packs);
		a.Total.UserBuyItemCount++;
		if (s.ItemID == Grenade) a.Total.UserBuyBombCount++;
		if (s.ItemID == FirstAidKit) a.Total.UserBuyEmergencyCount++;
		ServerTableItem it;
		int type = items.TryGetValue(s.ItemID, out it) ? it.ItemType : 0;
		if (s.PriceType == 3 && type == ItemGold) { a.Total.UserCashToCoinCount++; a.Total.UserExchangeCashCount++; a.Day.DayCashToGoldCount++; }
		if (s.PriceType == 3 && type == ItemStamina) { a.Total.UserCashToStaminaCount++; a.Total.UserExchangeCashCount++; }
		return new ServerDataBuyItem { User = a.User, ItemList = a.Items.ToArray(), WeaponList = a.Weapons.ToArray(), Stamina = Stamina(a),
			Currency = Currency(a), AccumulateDay = a.Day, AccumulateUser = a.Total };
	}

	// ---- missions ----

	// StageID is the stage number (the client sends its selected index + 1).
	ServerDataStamina InStage(Account a, int stageNo)
	{
		ServerTableStage s = stages[stageNo];
		if (a.Stamina < s.MissionDayValue) throw new GameError(ErrorCode.NoStamina, "needs " + s.MissionDayValue + " stamina, has " + a.Stamina);
		a.Stamina -= s.MissionDayValue;
		return Stamina(a);
	}

	// MissionID is the stage number, or 1000 + raid round - 1 (CRaidManager); Clear 1 is a success.
	ServerDataClear MissionClear(Account a, string json)
	{
		ServerCallMissionClear m;
		try { m = JsonMapper.ToObject<ServerCallMissionClear>(json); }
		catch (Exception e) { throw new GameError(ErrorCode.BadMissionReport, "MissionData: " + e.Message); }
		bool success = m.Clear == 1;
		int rewardID;
		ServerTableStage stage = new ServerTableStage();
		bool raid = m.MissionID >= 1000;
		if (raid) {
			int round = m.MissionID - 999;
			ServerTableMonstarRegenRaid[] rows = Data.Table.MonstarRegenRaid ?? new ServerTableMonstarRegenRaid[0];
			int i = Array.FindIndex(rows, r => r.MonstarRegenRaidNo == round);
			if (i < 0) throw new GameError(ErrorCode.BadMissionReport, "no raid round " + round);
			rewardID = rows[i].RewardID;
		}
		else {
			if (!stages.TryGetValue(m.MissionID, out stage)) throw new GameError(ErrorCode.BadMissionReport, "no stage " + m.MissionID);
			rewardID = stage.RewardID;
		}
		ServerTableReward r;
		GiveReward(a, rewardID, success);
		a.Gold += m.HeadShot * Data.Server.HeadShotGold;
		if (rewards.TryGetValue(rewardID, out r)) AddExp(a, success ? r.SuccessEXP : r.FailureEXP);

		foreach (ServerDataItem used in m.UseItemList ?? new ServerDataItem[0]) {
			if (used.Count <= 0) continue;
			int spent = Math.Min(used.Count, ItemCount(a, used.ItemID));
			AddItem(a, used.ItemID, -spent);
			a.Total.UserItemUseCount += used.Count;
			if (used.ItemID == Grenade) { a.Total.UserUseBombCount += used.Count; a.Day.DayUseBombCount += used.Count; }
			if (used.ItemID == FirstAidKit) { a.Total.UserUseEmergencyCount += used.Count; a.Day.DayUseEmergencyCount += used.Count; }
			// An exp potion taken into the mission (the ready window's slots 6-9) gives the exp its row promises.
			int potion = Array.FindIndex(Data.Table.Potion ?? new ServerTablePotion[0], p => p.ItemID == used.ItemID);
			if (potion >= 0) {
				AddExp(a, Data.Table.Potion[potion].Exp * spent);
				a.Total.UserUseExpPotionCount += used.Count;
				a.Day.DayLvUpPotionCount += used.Count;
			}
		}
		foreach (int drop in m.DropItemList ?? new int[0]) {
			ServerTableItem it;
			if (!items.TryGetValue(drop, out it) || it.ItemType == ItemGold || it.ItemType == ItemCash || it.ItemType == ItemStamina) continue;
			AddItem(a, drop, 1);
			if (it.ItemClass == PartClass) a.Day.DayGetPieceCount++;
		}
		KeepAmmo(a, a.User.EquipWeaponR, m.WeaponR);
		KeepAmmo(a, a.User.EquipWeaponL, m.WeaponL);

		a.Total.UserZombiKillCount += m.ZombieKill;
		a.Day.DayZombiKillCount += m.ZombieKill;
		a.Total.UserHeadShotCount += m.HeadShot;
		a.Total.UserBossKillCount += m.BossKill;
		if (success) {
			if (raid) { a.Total.UserSurvivalClearCount++; a.Day.DaySurvivalClearCount++; }
			else {
				a.User.MissionMain = Math.Max(a.User.MissionMain, stage.StageNo);
				a.Total.UserMainMissionClearCount++;
				a.Day.DayMainMissionClearCount++;
				// Kill missions (types 1, 3, 6, 7, 10) count as massacre, the guard missions as protection.
				ServerTableMissionType mt;
				if (missionTypes.TryGetValue(stage.MissionTypeID, out mt)) {
					if (Array.IndexOf(new[] { 1, 3, 6, 7, 10 }, mt.MissionType) >= 0) { a.Total.UserMassacreClearCount++; a.Day.DayMassacreClearCount++; }
					else { a.Total.UserProtectionClearCount++; a.Day.DayProtectionClearCount++; }
				}
			}
		}
		return new ServerDataClear { User = a.User, Currency = Currency(a), ItemList = a.Items.ToArray(), WeaponList = a.Weapons.ToArray(),
			AccumulateDay = a.Day, AccumulateUser = a.Total };
	}

	// The report carries each slot's magazine and reserve; a slot reported as 0/0 (not filled by the mode) keeps its ammo.
	void KeepAmmo(Account a, int weaponID, ServerDataWeapon reported)
	{
		int i = a.Weapons.FindIndex(w => w.ID == weaponID);
		if (weaponID == 0 || i < 0 || (reported.Bullet <= 0 && reported.TotalBullet <= 0)) return;
		ServerDataWeapon w = a.Weapons[i];
		w.Bullet = Math.Max(0, reported.Bullet);
		w.TotalBullet = Math.Max(0, reported.TotalBullet);
		a.Weapons[i] = w;
	}

	// ---- achievements, day quests, gifts, rank ----

	static int Counter(object counters, string[] names, int type)
	{
		if (type < 1 || type > names.Length) return 0;
		return (int)counters.GetType().GetField(names[type - 1], BindingFlags.Public | BindingFlags.Instance).GetValue(counters);
	}

	int[] ReadyAchievements(Account a)
	{
		return (Data.Table.Achievement ?? new ServerTableAchievement[0])
			.Where(x => !a.ClaimedAchievements.Contains(x.AchievementID) && Counter(a.Total, UserCounters, x.AchievementType) >= x.AchievementValue)
			.Select(x => x.AchievementID).ToArray();
	}

	int[] ReadyQuests(Account a)
	{
		return (Data.Table.DayQuest ?? new ServerTableDayQuest[0])
			.Where(q => !a.ClaimedQuests.Contains(q.QuestID) && q.Quest != null && q.Quest.Length > 0
				&& q.Quest.All(c => Counter(a.Day, DayCounters, c.QuestType) >= c.QuestValue))
			.Select(q => q.QuestID).ToArray();
	}

	ServerDataAchievement ClaimAchievement(Account a, int id)
	{
		if (Array.IndexOf(ReadyAchievements(a), id) < 0) throw new GameError(ErrorCode.RewardNotReady, "achievement " + id + " is not ready");
		a.ClaimedAchievements.Add(id);
		GiveReward(a, Data.Table.Achievement.First(x => x.AchievementID == id).AchievementRewardID, true);
		return new ServerDataAchievement { Achievement = ReadyAchievements(a), Currency = Currency(a), ItemList = a.Items.ToArray() };
	}

	ServerDataDayQuest ClaimDayQuest(Account a, int id)
	{
		if (Array.IndexOf(ReadyQuests(a), id) < 0) throw new GameError(ErrorCode.RewardNotReady, "day quest " + id + " is not ready");
		a.ClaimedQuests.Add(id);
		GiveReward(a, Data.Table.DayQuest.First(q => q.QuestID == id).RewardID, true);
		return new ServerDataDayQuest { DayQuest = ReadyQuests(a), Currency = Currency(a), ItemList = a.Items.ToArray(), AccumulateDay = a.Day };
	}

	// Seconds until each gift coin can be taken again, in the data file's order (0: ready).
	int[] GiftTimes(Account a)
	{
		long now = Clock();
		return (Data.Server.GiftDayCoin ?? new GiftDayCoinData[0]).Select(g => {
			long next;
			return a.GiftNext.TryGetValue(g.GiftDayCoinID, out next) ? (int)Math.Max(0, next - now) : 0;
		}).ToArray();
	}

	ServerDataGiftDayCoin GiftDayCoin(Account a, int id)
	{
		GiftDayCoinData g = (Data.Server.GiftDayCoin ?? new GiftDayCoinData[0]).FirstOrDefault(x => x.GiftDayCoinID == id);
		if (g == null) throw new GameError(ErrorCode.NotOnSale, "no gift coin " + id);
		long next, now = Clock();
		if (a.GiftNext.TryGetValue(id, out next) && next > now) throw new GameError(ErrorCode.GiftNotReady, "gift coin " + id + " is ready in " + (next - now) + " s");
		a.Gold += g.Gold;
		a.Cash += g.Cash;
		a.GiftNext[id] = now + g.CoolTime;
		return new ServerDataGiftDayCoin { Currency = Currency(a), GiftDayCoinTime = GiftTimes(a) };
	}
}
