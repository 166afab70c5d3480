/*
 * Holds one static request object per server operation, each built with its sequence number and
 * reply type. ServerExtern reuses these same instances for every call. Their callback, Setting and
 * form therefore carry state from one use to the next, and two overlapping calls of the same
 * operation share one object.
 */
using UnityEngine;

public class ServerObject{
	public static TServerConnect<ServerDataTable> DataTable = new TServerConnect<ServerDataTable>(eServerSeq.GetScripts);
	public static TServerConnect<ServerUserData> UserCreate = new TServerConnect<ServerUserData>(eServerSeq.CreateAccount);
	public static TServerConnect<ServerUserData> UserLogin = new TServerConnect<ServerUserData>(eServerSeq.Login);
	public static TServerConnect<ServerDataVersion> Version = new TServerConnect<ServerDataVersion>(eServerSeq.VersionCheck);
	public static TServerConnect<ServerDataNull> StayUser = new TServerConnect<ServerDataNull>(eServerSeq.StayUser);
	public static TServerConnect<ServerDataBuyWeapon> BuyWeapon = new TServerConnect<ServerDataBuyWeapon>(eServerSeq.BuyWeapon);
	public static TServerConnect<ServerDataBuyWeapon> BuyMagazine = new TServerConnect<ServerDataBuyWeapon>(eServerSeq.BuyMagazine);
	public static TServerConnect<ServerDataUser> Equip = new TServerConnect<ServerDataUser>(eServerSeq.Equip);
	/// <summary>
	/// The stage entry request uses the MissionStart number.
	/// </summary>
	public static TServerConnect<ServerDataStamina> InStage = new TServerConnect<ServerDataStamina>(eServerSeq.MissionStart);
	public static TServerConnect<ServerDataClear> MissionClear = new TServerConnect<ServerDataClear>(eServerSeq.MissionComplete);
	public static TServerConnect<ServerDataArmorUP> ArmorUP = new TServerConnect<ServerDataArmorUP>(eServerSeq.UpgreadArmor);
	public static TServerConnect<ServerDataWeaponUP> WeaponUP = new TServerConnect<ServerDataWeaponUP>(eServerSeq.UpgreadWeapon);
	public static TServerConnect<ServerDataBuyItem> BuyItem = new TServerConnect<ServerDataBuyItem>(eServerSeq.BuyItem);
	public static TServerConnect<ServerDataAchievement> AchievementClear = new TServerConnect<ServerDataAchievement>(eServerSeq.Achievement);
	/// <summary>
	/// Built from a literal rather than eServerSeq; 50002 has no named constant there.
	/// </summary>
	public static TServerConnect<ServerDataDayQuest> DayQuestClear = new TServerConnect<ServerDataDayQuest>(50002);
	/// <summary>
	/// 61001 equals eServerSeq.GetTID, written as a literal.
	/// </summary>
	public static TServerConnect<ServerDataTID> GetTID = new TServerConnect<ServerDataTID>(61001);
	/// <summary>
	/// 61002 equals eServerSeq.Verification; the billing request is sent under that number.
	/// </summary>
	public static TServerConnect<ServerDataCurrency> Billing = new TServerConnect<ServerDataCurrency>(61002);
	public static TServerConnect<ServerDataGiftDayCoin> GiftDayCoin = new TServerConnect<ServerDataGiftDayCoin>(eServerSeq.GiftDayCoin);
	public static TServerConnect<ServerDataRankData> GetRank = new TServerConnect<ServerDataRankData>(eServerSeq.GetRank);
	/// <summary>
	/// GetRank and RankRenew share the ServerDataRankData reply type but use different numbers.
	/// </summary>
	public static TServerConnect<ServerDataRankData> RankRenew = new TServerConnect<ServerDataRankData>(eServerSeq.RankRenew);

}
