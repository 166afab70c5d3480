/*
 * Builds and sends each server request the game uses. Every method takes the shared request object
 * for its operation from ServerObject. It stores the completion callback and the Setting delegate
 * that receives the parsed reply, refills the form and hands the object to Server._Call. Channel
 * and ChannelID are saved at login or account creation and added to every later request. Error
 * codes from Server are forwarded to the one handler registered through SetErrCallback.
 */
using System;
using UnityEngine;
using LitJson;


public class ServerExtern
{
    public delegate void dgErrorCallback(int code);
    /// <summary>
    /// Only one handler is kept; registering another replaces it, and while none is set ErrorCall
    /// drops the code silently.
    /// </summary>
    static dgErrorCallback ErrorCallback;

    /// <summary>
    /// Read once, when the class is first used.
    /// </summary>
    public static string UDID = SystemInfo.deviceUniqueIdentifier;
    public static int Channel = 0;
    public static string ChannelID = string.Empty;
 
    /// <summary>
    /// Called by Server with 1004 for transport, timeout, unzip and parse failures, and with the
    /// server's own code when a reply's CODE is not 1000.
    /// </summary>
    public static void ErrorCall(int code)
    {
        if (ErrorCallback != null)
        {
            ErrorCallback(code);
        }
    }

    public static void SetErrCallback(dgErrorCallback callback)
    {
        ErrorCallback = callback;
    }

    // 테이블 수령
    public static void ServerDataTable(ServerConnect.dgCallback callback = null)
    {
        // Sent without ReSetForm or extra fields, so the form goes out as the DataTable object
        // already holds it.
        ServerObject.DataTable.callback = callback;
        ServerObject.DataTable.Setting = Server.Set;
        Server._Call(ServerObject.DataTable);
    }
    public static void ServerDataSound()
    {
        Server._GetData();
    }

    // 유저 생성
    public static void ServerUserCreate(int Channel, string ID, string Pass, ServerConnect.dgCallback callback = null)
    {
        // Both creation and login return the whole ServerUserData, which Server.Set stores as
        // UserData.
        TServerConnect<ServerUserData> request = ServerObject.UserCreate;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        // Creation and login send the same three fields; only the request object differs.
        request.form.AddField("Channel", Channel);
        request.form.AddField("ChannelID", ID);
        request.form.AddField("Password", Pass);


        // Saved before the reply arrives, so these identify the user in later requests even if
        // creation fails.
        ServerExtern.Channel = Channel;
        ChannelID = ID;
        Server._Call(ServerObject.UserCreate);
    }
    // 로그인
    public static void ServerUserLogin(int Channel, string ID, string Pass, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerUserData> request = ServerObject.UserLogin;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("Channel", Channel);
        request.form.AddField("ChannelID", ID);
        request.form.AddField("Password", Pass);


        ServerExtern.Channel = Channel;
        ChannelID = ID;
        Server._Call(ServerObject.UserLogin);
    }


    // 버전 정보 요청
    public static void ServerVersion(TServerConnect<ServerDataVersion>.dgSetting callback = null)
    {
        // Only Setting is replaced here; the callback and the form stay as earlier use left them.
        TServerConnect<ServerDataVersion> request = ServerObject.Version;
        request.Setting = callback;
        Server._Call(ServerObject.Version);
    }

    // 체류유저 등록
    public static void ServerStayUser()
    {
        // The callback is cleared but Setting is not assigned, so the reply goes to whatever
        // Setting this object already holds.
        TServerConnect<ServerDataNull> request = ServerObject.StayUser;
        request.callback = null;
        request.ReSetForm();
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 무기 구매
    public static void ServerBuyWeapon(int WeaponID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataBuyWeapon> request = ServerObject.BuyWeapon;
        request.callback = callback;
        request.Setting = Server.Set;
        // ReSetForm comes before every AddField, because these request objects are shared and
        // reused across calls.
        request.ReSetForm();
        request.form.AddField("WeaponID", WeaponID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 잡지 구매
    public static void ServerBuyMagazine(int WeaponID, ServerConnect.dgCallback callback = null)
    {
        // Uses the same reply type as a weapon purchase, so Server.Set updates Currency and
        // WeaponList.
        TServerConnect<ServerDataBuyWeapon> request = ServerObject.BuyMagazine;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("WeaponID", WeaponID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 장착
    public static void ServerEquip(int WeaponL, int WeaponR, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataUser> request = ServerObject.Equip;
        request.callback = callback;
        // The reply is the user section alone, so only UserData.User changes.
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("EquipL", WeaponL);
        request.form.AddField("EquipR", WeaponR);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 스테이지 출정
    public static void ServerInStage(int StageID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataStamina> request = ServerObject.InStage;
        request.callback = callback;
        // The reply carries only stamina, so UserData.Stamina is the only part replaced.
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("StageID", StageID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 미션 클리어
    public static void ServerMissionClear(ServerCallMissionClear MissionData, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataClear> request = ServerObject.MissionClear;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        // The mission result is serialized to one JSON string with LitJson and sent as a single
        // field.
        request.form.AddField("MissionData", JsonMapper.ToJson(MissionData));
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 강화 방어구
    public static void ServerArmorUP(ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataArmorUP> request = ServerObject.ArmorUP;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 강화 무기
    public static void ServerWeaponUP(int WeaponID, int CostType, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataWeaponUP> request = ServerObject.WeaponUP;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("WeaponID", WeaponID);
        request.form.AddField("CostType", CostType);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 아이템이나 재화를 구매
    public static void ServerBuyItem(int StoreID, int Count, ServerConnect.dgCallback callback = null)
    {
        // Each request object is one shared instance, so a second purchase issued before the first
        // reply replaces the callback the first one set.
        TServerConnect<ServerDataBuyItem> request = ServerObject.BuyItem;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("StoreID", StoreID);
        request.form.AddField("Count", Count);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 업적 달성
    public static void ServerAchievementClear(int AchievementID, ServerConnect.dgCallback callback = null)
    {
        // The reply replaces Achievement, Currency and ItemList in UserData.
        TServerConnect<ServerDataAchievement> request = ServerObject.AchievementClear;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("AchievementID", AchievementID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 일일 퀘스트 클리어
    public static void ServerDayQuestClear(int DayQuestID, ServerConnect.dgCallback callback = null)
    {
        // The reply updates Currency, DayQuest, ItemList and AccumulateDay through Server.Set.
        TServerConnect<ServerDataDayQuest> request = ServerObject.DayQuestClear;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("DayQuestID", DayQuestID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 코인 하루에 한번 일정량 주는놈
    public static void ServerGiftDayCoin(int DayCoinID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataGiftDayCoin> request = ServerObject.GiftDayCoin;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        // The server field name is GiftDayCoinID, while the parameter is called DayCoinID.
        request.form.AddField("GiftDayCoinID", DayCoinID);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    ///////////////////////////////////////////////////////////////////////
    // 구글 인앱결제
    // 결제 정보 요청
    public static void ServerGetTid(TServerConnect<ServerDataTID>.dgSetting callback)
    {
        // The caller's delegate becomes Setting and receives the parsed ServerDataTID directly; no
        // completion callback is assigned here.
        TServerConnect<ServerDataTID> aa = ServerObject.GetTID;
        aa.Setting = callback;
        aa.ReSetForm();
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 결제 정보 전송
    public static void ServerBilling(string billdata, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataCurrency> aa = ServerObject.Billing;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        // billdata is the purchase data string as passed by the store code, sent unchanged; the
        // reply is a ServerDataCurrency that Server.Set writes into UserData.Currency.
        aa.form.AddField("Data", billdata);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }


    // 랭킹 요청
    public static void ServerGetRank(ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataRankData> request = ServerObject.GetRank;
        request.callback = callback;
        // Server.Set for ServerDataRankData stores nothing, so this reply changes no client state.
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }

    // 일반 랭킹 갱신
    public static void ServerRankRenew(int Score, ServerConnect.dgCallback callback = null)
    {
        // Shares ServerDataRankData with GetRank; the score is the only extra field.
        TServerConnect<ServerDataRankData> request = ServerObject.RankRenew;
        request.callback = callback;
        request.Setting = Server.Set;
        request.ReSetForm();
        request.form.AddField("Score", Score);
        request.form.AddField("ChannelID", ServerExtern.ChannelID);
        request.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(request);
    }
}
