/*
 * Plain structs that mirror the game server's JSON replies and data tables. A reply is parsed with
 * LitJson into ServerData<T> and its DATA member is taken as T, so each member name must equal its
 * JSON key exactly, including spellings such as Monstar, Tatle, Bunus and Reword. Reply shapes
 * reuse the same building blocks, such as ServerDataCurrency, ServerDataItem and ServerDataWeapon
 * arrays. These are value types, so assigning one copies its fields, while arrays inside the copy
 * are still shared references.
 */
using UnityEngine;
using System;

public struct ServerCode {
	public int CTR;
	public int CODE;
}
public struct ServerErrorData {
	public string Str;
}
/// <summary>
/// Carries its payload as a string array under DATA, the same key name that ServerData&lt;T&gt;
/// reads.
/// </summary>
public struct ServerErr {
	public string[] DATA;

}
/// <summary>
/// Groups one mission's results with both weapon states and purchase counts. UseItemList holds
/// id-and-count pairs, while DropItemList holds bare ints.
/// </summary>
public struct ServerCallMissionClear {
	public int MissionID;
	public int ZombieKill;
	public int HighKill;
	public int BossKill;
	public int HeadShot;
	public int Score;
	public int Clear;

	public ServerDataWeapon WeaponL;
	public ServerDataWeapon WeaponR;

	public int BuyMagazineR;
	public int BuyMagazineL;
	public int BuyEmergency;

	public ServerDataItem[] UseItemList;
	public int[] DropItemList;
}
/// <summary>
/// Generic envelope where T picks the payload shape. For example,
/// TServerConnect&lt;ServerDataVersion&gt; reads the reply into ServerData&lt;ServerDataVersion&gt;
/// and hands DATA, with its Version string, to Setting. A parse that throws ends in
/// ServerExtern.ErrorCall(1004).
/// </summary>
public struct ServerData<T> {
	public T DATA;
}
public struct ServerDataUser {
	public string NickName;
	public int UserLV;
	public int UserExp;
	public int EquipWeaponL;
	public int EquipWeaponR;
	public int ArmorLV;
	public int MissionMain;

	public int AccessTime;
}
/// <summary>
/// Full user snapshot built from the nested structs below, with mail as an array of ServerDataMail.
/// </summary>
public struct ServerUserData {
	public ServerDataUser User;
	public ServerDataCurrency Currency;
	public ServerDataStamina Stamina;
	public ServerDataItem[] ItemList;
	public ServerDataWeapon[] WeaponList;
	public int[] Achievement;
	public int[] DayQuest;
	public int[] GiftDayCoinTime;
	public ServerDataAccumulateDay AccumulateDay;
	public ServerDataAccumulateUser AccumulateUser;
	public ServerDataMail[] Mail;
}
public struct ServerDataWeapon {
	public int ID;
	public int LV;
	public int Bullet;
	public int TotalBullet;
}
public struct ServerDataStamina {
	/// <summary>
	/// mStamina holds only the base value. The Stamina setter, which also takes the Stamina key
	/// during parsing, writes here, and the getter adds StaminaBonus, so base 5 with bonus 3 reads
	/// 8. To change only the base, assign the base value rather than a figure read from Stamina,
	/// which already includes the bonus.
	/// </summary>
	private int mStamina;
	public int Stamina {
		get { return mStamina + StaminaBonus; }
		set { mStamina = value;}
	}

	public int StaminaBonus;
	public int StaminaSurvival;
	public int StaminaMassacre;
	public int StaminaProtection;
	public int StaminaTime;

}
public struct ServerDataCurrency {

	/// <summary>
	/// cash and gold hold base amounts, and the Cash and Gold getters add PayCash and PayGold on
	/// every read. So cash 100 with PayCash 20 reads 120, and setting Cash to 50 keeps PayCash, so
	/// it then reads 70.
	/// </summary>
	private int cash;
	private int gold;
	public int Cash {
		get { return cash + PayCash; }
		set { cash = value; }
	}
	public int Gold {
		get { return gold + PayGold; }
		set { gold = value; }
	}
	/// <summary>
	/// The Pay amounts stay separate fields; they are added only when Cash or Gold is read and are
	/// never merged into the base.
	/// </summary>
	public int PayCash;
	public int PayGold;
}
public struct ServerDataAccumulateDay {
	public int DayMainMissionClearCount;
	public int DayMassacreClearCount;
	public int DaySurvivalClearCount;
	public int DayProtectionClearCount;
	public int DayCashToGoldCount;
	public int DayWeaponUpgradeCount;
	public int DayGachaCount;
	public int DayArmorUpgradeCount;
	public int DayZombiKillCount;
	public int DayLvUpPotionCount;
	public int DayUseBombCount;
	public int DayUseEmergencyCount;
	public int DayGetPieceCount;
}
public struct ServerDataAccumulateUser {
	public int UserAccessCount;
	public int UserBuyWeaponCount;
	public int UserExchangeCashCount;
	public int UserWeaponUpgradeCount;
	public int UserArmorupgradeCount;
	public int UserItemUseCount;
	public int UserBuyItemCount;
	public int UserGachaCount;
	public int UserZombiKillCount;
	public int UserHeadShotCount;
	public int UserBossKillCount;
	public int UserMainMissionClearCount;
	public int UserMassacreClearCount;
	public int UserSurvivalClearCount;
	public int UserProtectionClearCount;
	public int UserCashToStaminaCount;
	public int UserCashToCoinCount;
	public int UserBuyBombCount;
	public int UserBuyEmergencyCount;
	public int UserObjectDestroyCount;
	public int UserUseExpPotionCount;
	public int UserUseBombCount;
	public int UserUseEmergencyCount;
}
/// <summary>
/// Reply shapes from here on repeat member names and types used in ServerUserData, such as User,
/// Currency and WeaponList. A reply's part can therefore be assigned directly to the matching
/// member of a stored ServerUserData.
/// </summary>
public struct ServerDataArmorUP {
	public ServerDataUser User;
	public ServerDataCurrency Currency;
}
public struct ServerDataBuyWeapon {
	public ServerDataCurrency Currency;
	public ServerDataWeapon[] WeaponList;
}
public struct ServerDataClear {
	public ServerDataUser User;
	public ServerDataCurrency Currency;
	public ServerDataItem[] ItemList;
	public ServerDataWeapon[] WeaponList;
	public ServerDataAccumulateDay AccumulateDay;
	public ServerDataAccumulateUser AccumulateUser;
}
public struct ServerDataEquip {
	public ServerDataUser User;
}
public struct ServerDataWeaponUP {
	public ServerDataCurrency Currency;
	public ServerDataWeapon[] WeaponList;
	public ServerDataItem[] ItemList;
}
public struct ServerDataBuyItem {
	public ServerDataUser User;
	public ServerDataItem[] ItemList;
	public ServerDataWeapon[] WeaponList;
	public ServerDataStamina Stamina;
	public ServerDataCurrency Currency;
	public ServerDataAccumulateDay AccumulateDay;
	public ServerDataAccumulateUser AccumulateUser;
}
/// <summary>
/// Item id and count pair, used in item lists, mail attachments and mission results.
/// </summary>
public struct ServerDataItem {
	public int ItemID;
	public int Count;
}
public struct ServerDataMail {
	public string Title;
	public string Content;
	public int Time;
	public ServerDataItem[] Item;
}
public struct ServerDataAchievement {
	public int[] Achievement;
	public ServerDataCurrency Currency;
	public ServerDataItem[] ItemList;
}
public struct ServerDataDayQuest {
	public int[] DayQuest;
	public ServerDataCurrency Currency;
	public ServerDataItem[] ItemList;
	public ServerDataAccumulateDay AccumulateDay;
}
public struct ServerDataTID {
	public string TID;
}
public struct ServerDataGiftDayCoin {
	public ServerDataCurrency Currency;
	public int[] GiftDayCoinTime;
}
public struct ServerDataRank {
	public string Channel;
	public string UserID;
	public int Score;
	public int Ranking;
}

/// <summary>
/// Ranking holds a single entry and Ranker an array of entries of the same shape.
/// </summary>
public struct ServerDataRankData {
	public ServerDataRank Ranking;
	public ServerDataRank[] Ranker;
}

public struct ServerDataVersion {
	public string Version;
}
/// <summary>
/// Each array is one data table, named by its JSON key. The declaration order does not matter to
/// the parse, but renaming a member breaks the match with its key.
/// </summary>
public struct ServerDataTable {
	public ServerTableMonster[] Monstar;
	public ServerTableMonsterInfo[] MonstarInfo;
	public ServerTableMonstarRegenCount[] MonstarRegenCount;
	public ServerTableMonstarRegenTime[] MonstarRegenTime;
	public ServerTableMonstarRegenRaid[] MonstarRegenRaid;
	public ServerTableWeapon[] Weapon;
	public ServerTableArmor[] Armor;
	public ServerTableLevelExp[] LevelExp;
	public ServerTableStage[] Stage;
	public ServerTableStageSubModeRaid[] StageSubModeRaid;
	public ServerTableStageInfo[] StageInfo;
	public ServerTableStageClass[] StageClass;
	public ServerTableMap[] Map;
	public ServerTableMissionMain[] MissionMain;
	public ServerTableMissionType[] MissionType;
	public ServerTableReward[] Reward;
	public ServerTableImage[] Image;
	public ServerTableString[] String;
	public ServerTableStore[] Store;
	public ServerTableDayQuest[] DayQuest;
	public ServerTableAchievement[] Achievement;
	public ServerTableItem[] Item;
	public ServerTableMonItemBag[] MonItemBag;
	public ServerTablePotion[] Potion;
	public ServerTableItemBag[] ItemBag;
	public ServerTableItemGroup[] ItemGroup;
	public ServerTableADReword[] ADReword;
}
public struct ServerTableMonster {
	public int AbilityID;
	public int[] AbilityInfo;
}
public struct ServerTableMonsterInfo {
	public int MonstarID;
	public int AbilityInfoID;
	public int MonstarHP;
	public int MonstarPower;
}
public struct ServerTableMonstarRegenCount {
	public int MonstarRegenCountID;
	public int REPointLV;
	public data[] Ability;
	/// <summary>
	/// Several tables declare a nested struct named data or Data. Each is a distinct type, so
	/// ServerTableMonstarRegenCount.data and ServerTableMonstarRegenTime.data must be written with
	/// their outer name.
	/// </summary>
	public struct data {
		public int[] REPoint;
		public int RegenCount;
		public int AbilityID;
	}
}
public struct ServerTableMonstarRegenTime {
	public int MonstarRegenTimeID;
	public int REPointLV;
	public int TotalTime;
	public data[] Ability;
	public struct data {
		public int[] REPoint;
		public int Time;
		public int AbilityID;
		public int Count;
	}
}
public struct ServerTableMonstarRegenRaid {
	public int MonstarRegenRaidID;
	public int MonstarRegenRaidparentID;
	public int MonstarRegenRaidNo;
	public int RaidMonstarHPEnchant;
	public int RaidMonstarPowerEnchant;
	public int[] REPoint;
	public int RegenCount;
	public int AbilityID;
	public int RewardID;
}
/// <summary>
/// Power, Velocity, Weight and Range are double so they can hold fractional values; the other stats
/// are int.
/// </summary>
public struct ServerTableWeapon {
	public int WeaponID;
	public int StringID;
	public int ImageID;
	public int IconID;
	public int LimitLV;
	public int PriceType;
	public int PriceValue;
	public int UpgradeCostGold;
	public int UpgradeCostCash;
	public double Power;
	public double Velocity;
	public int Magazine;
	public int MagazinePrice;
	public double Weight;
	public double Range;
	public int RangeType;
	public int Lock;
	public data[] Parts;
	public struct data {
		public int UpgradeItemID;
		public int UpgradeItemCount;
	}
}
public struct ServerTableArmor {
	public int ArmorLV;
	public int ArmorHP;
	public int ArmorUpgradeCostGold;
	public int ArmorUpgradeCostCash;
}
public struct ServerTableLevelExp {
	public int Lv;
	public int Exp;
}
public struct ServerTableStage {
	public int StageNo;
	public int StageOpenLV;
	public int StageOpenMissionID;
	public int MissionDayValue;
	public int StageInfoID;
	public int StageClassID;
	public int MissionTypeID;
	public int MissionID;
	public int MapID;
	public int MapRegenIDFront;
	public int MapRegenID;
	public int MonstarRegenType;
	public int MonstarRegenValue;
	public int RewardID;
	public int ItemDropBagID;
	public int DropProbability;
}
public struct ServerTableStageSubModeRaid  {
	public int ModeopenUserLV;
	public int OpenStageNo;
	public int DayType;
	public int DayTypeValue;
	public int DayTypeGoldValue;
	public int StageClassID;
	public int ModeType;
	public int MapID;
	public int MapRegenID;
	public int MonstarRegenType;
	public int MonstarRegenRaidID;
}
public struct ServerTableReward {
	public int RewardID;
	public int SuccessEXP;
	public int FailureEXP;
	public Data[] Reward;
	public struct Data {
		public int ItemID;
		public int SuccessValue;
		public int FailureValue;
	}
}
public struct ServerTableStageClass {
	public int StageClassID;
	public int HpUP;
	public int PowerUP;
}
public struct ServerTableStageInfo {
	public int StageInfoID;
	public int Value;
}
public struct ServerTableMap {
	public int MapID;
	public int MapImageID;
	public int MapStringID;
	public int ObjectID;
	public int WeatherType;
}
public struct ServerTableMissionMain {
	public int MissionID;
	public int MissionTitleStringID;
	public int MissionImageID;
	public int MissionExplainStringID;
	public int StartStringID;
	public int SuccessStringID;
	public int FailureStringID;
	public Data[] Condition;
	public struct Data {
		public int MissionConditionImageID;
		public int MissionConditionStringID;
	}
}
public struct ServerTableMissionType {
	public int MissionTypeID;
	public int MissionTypeStringID;
	public int GameType;
	public int MissionType;
	public int ValueTime;
	public int ValueKillCount;
	public int ValueObjectID;
	public int MissionTypeInfoStringID;
	public int MissionInfoStringID;
}
public struct ServerTableImage {
	public int ImageID;
	public string ImageFileName;
}
/// <summary>
/// One row per StringID, with one text column for each of Kn, En, Gr and Fr.
/// </summary>
public struct ServerTableString {
	public int StringID;
	public string Kn;
	public string En;
	public string Gr;
	public string Fr;
}
public struct ServerTableStore {
	public int StoreID;
	public int StoreCategory;
	public int StorePosition;
	public int ItemID;
	public int StoreSaleValue;
	public int PriceType;
	public int Discount;
	public int Price;
	public int EventImageID;
	public int BunusItemID;
	public int BunusValue;
}
public struct ServerTableDayQuest {
	public int QuestID;
	public int QuestImageID;
	public int QuestTatleStringID;
	public int QuestExplainID;
	public Data[] Quest;
	public struct Data {
		public int QuestType;
		public int QuestValue;
	}

	/// <summary>
	/// These fields come after the nested Data declaration, but the position of a nested type does
	/// not change how the fields map.
	/// </summary>
	public int RewardID;
	public int DayType;
	public int DayOpen;
	public int DayClose;
	public int Open;
	public int ResetDay;
}
public struct ServerTableAchievement {
	public int AchievementID;
	public int AchievementParentID;
	public int AchievementLv;
	public int AchievementTatleStringID;
	public int AchievementExplainID;
	public int AchievementType;
	public int AchievementValue;
	public int AchievementRewardID;
}
public struct ServerTableItem {
	public int ItemID;
	public int ItemStringID;
	public int ItemImageID;
	public int ItemClass;
	public int ItemType;
}
public struct ServerTableMonItemBag {
	public int MonItemBagID;
	public int[] ItemBag;
}
public struct ServerTablePotion {
	public int ItemID;
	public int Exp;
}
/// <summary>
/// Bag rows point to item groups through ItemGroupID, the same name as the key field of
/// ServerTableItemGroup, each with its own Probability.
/// </summary>
public struct ServerTableItemBag {
	public int ItemBagID;
	public data[] ItemBag;
	public struct data {
		public int ItemGroupID;
		public int Probability;
	}
}
public struct ServerTableItemGroup {
	public int ItemGroupID;
	public data[] ItemGroup;
	public struct data {
		public int ItemID;
		public int ItemCount;
		public int Probability;
	}
}
public struct ServerTableADReword {
	public int ADRewordID;
	public data[] RewordBag;
	public struct data {
		public int StoreID;
		public int Probability;
	}
}
/// <summary>
/// Has no members, so ServerData&lt;ServerDataNull&gt; parses a reply while keeping nothing from
/// DATA.
/// </summary>
public struct ServerDataNull { }
