using UnityEngine;

/// <summary>
/// Each request is one shared static instance, so its Setting, callback and form are shared by
/// every caller. The static initializers read ServerExtern.UDID when ServerObject is first touched,
/// so it must be set before then; only ReSetForm picks up a later value.
/// </summary>
public class ServerObject{
	public static TServerConnect<ServerDataTable> DataTable = new TServerConnect<ServerDataTable>(11000);
	public static TServerConnect<ServerUserData> UserCreate = new TServerConnect<ServerUserData>(10000);
	public static TServerConnect<ServerUserData> UserLogin = new TServerConnect<ServerUserData>(10001);
	public static TServerConnect<ServerDataVersion> Version = new TServerConnect<ServerDataVersion>(10002);
	public static TServerConnect<ServerDataNull> StayUser = new TServerConnect<ServerDataNull>(20001);
	public static TServerConnect<ServerDataBuyWeapon> BuyWeapon = new TServerConnect<ServerDataBuyWeapon>(30000);
	public static TServerConnect<ServerDataBuyWeapon> BuyMagazine = new TServerConnect<ServerDataBuyWeapon>(30002);
	public static TServerConnect<ServerDataUser> Equip = new TServerConnect<ServerDataUser>(30003);
	public static TServerConnect<ServerDataStamina> InStage = new TServerConnect<ServerDataStamina>(40000);
	public static TServerConnect<ServerDataClear> MissionClear = new TServerConnect<ServerDataClear>(40001);
	public static TServerConnect<ServerDataArmorUP> ArmorUP = new TServerConnect<ServerDataArmorUP>(31000);
	public static TServerConnect<ServerDataWeaponUP> WeaponUP = new TServerConnect<ServerDataWeaponUP>(31001);
	public static TServerConnect<ServerDataBuyItem> BuyItem = new TServerConnect<ServerDataBuyItem>(60001);
	public static TServerConnect<ServerDataAchievement> AchievementClear = new TServerConnect<ServerDataAchievement>(50001);
	public static TServerConnect<ServerDataDayQuest> DayQuestClear = new TServerConnect<ServerDataDayQuest>(50002);
	public static TServerConnect<ServerDataTID> GetTID = new TServerConnect<ServerDataTID>(61001);
	public static TServerConnect<ServerDataCurrency> Billing = new TServerConnect<ServerDataCurrency>(61002);
	public static TServerConnect<ServerDataGiftDayCoin> GiftDayCoin = new TServerConnect<ServerDataGiftDayCoin>(70002);
	/// <summary>
	/// These two take their codes from eServerSeq instead of literals.
	/// </summary>
	public static TServerConnect<ServerDataRankData> GetRank = new TServerConnect<ServerDataRankData>(eServerSeq.GetRank);
	public static TServerConnect<ServerDataRankData> RankRenew = new TServerConnect<ServerDataRankData>(eServerSeq.RankRenew);

}
