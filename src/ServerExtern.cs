using System;
using UnityEngine;
using LitJson;


public class ServerExtern
{
    public delegate void dgErrorCallback(int code);
    static dgErrorCallback ErrorCallback;

    public static string UDID = SystemInfo.deviceUniqueIdentifier;
    public static int Channel = 0;
    public static string ChannelID = string.Empty;
 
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
        TServerConnect<ServerUserData> aa = ServerObject.UserCreate;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("Channel", Channel);
        aa.form.AddField("ChannelID", ID);
        aa.form.AddField("Password", Pass);


        ServerExtern.Channel = Channel;
        ChannelID = ID;
        Server._Call(ServerObject.UserCreate);
    }
    // 로그인
    public static void ServerUserLogin(int Channel, string ID, string Pass, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerUserData> aa = ServerObject.UserLogin;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("Channel", Channel);
        aa.form.AddField("ChannelID", ID);
        aa.form.AddField("Password", Pass);


        ServerExtern.Channel = Channel;
        ChannelID = ID;
        Server._Call(ServerObject.UserLogin);
    }


    // 버전 정보 요청
    public static void ServerVersion(TServerConnect<ServerDataVersion>.dgSetting callback = null)
    {
        TServerConnect<ServerDataVersion> aa = ServerObject.Version;
        aa.Setting = callback;
        Server._Call(ServerObject.Version);
    }

    // 체류유저 등록
    public static void ServerStayUser()
    {
        TServerConnect<ServerDataNull> aa = ServerObject.StayUser;
        aa.callback = null;
        aa.ReSetForm();
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 무기 구매
    public static void ServerBuyWeapon(int WeaponID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataBuyWeapon> aa = ServerObject.BuyWeapon;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("WeaponID", WeaponID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 잡지 구매
    public static void ServerBuyMagazine(int WeaponID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataBuyWeapon> aa = ServerObject.BuyMagazine;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("WeaponID", WeaponID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 장착
    public static void ServerEquip(int WeaponL, int WeaponR, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataUser> aa = ServerObject.Equip;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("EquipL", WeaponL);
        aa.form.AddField("EquipR", WeaponR);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 스테이지 출정
    public static void ServerInStage(int StageID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataStamina> aa = ServerObject.InStage;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("StageID", StageID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 미션 클리어
    public static void ServerMissionClear(ServerCallMissionClear MissionData, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataClear> aa = ServerObject.MissionClear;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("MissionData", JsonMapper.ToJson(MissionData));
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 강화 방어구
    public static void ServerArmorUP(ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataArmorUP> aa = ServerObject.ArmorUP;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 강화 무기
    public static void ServerWeaponUP(int WeaponID, int CostType, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataWeaponUP> aa = ServerObject.WeaponUP;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("WeaponID", WeaponID);
        aa.form.AddField("CostType", CostType);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 아이템이나 재화를 구매
    public static void ServerBuyItem(int StoreID, int Count, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataBuyItem> aa = ServerObject.BuyItem;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("StoreID", StoreID);
        aa.form.AddField("Count", Count);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 업적 달성
    public static void ServerAchievementClear(int AchievementID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataAchievement> aa = ServerObject.AchievementClear;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("AchievementID", AchievementID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 일일 퀘스트 클리어
    public static void ServerDayQuestClear(int DayQuestID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataDayQuest> aa = ServerObject.DayQuestClear;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("DayQuestID", DayQuestID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 코인 하루에 한번 일정량 주는놈
    public static void ServerGiftDayCoin(int DayCoinID, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataGiftDayCoin> aa = ServerObject.GiftDayCoin;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("GiftDayCoinID", DayCoinID);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    ///////////////////////////////////////////////////////////////////////
    // 구글 인앱결제
    // 결제 정보 요청
    public static void ServerGetTid(TServerConnect<ServerDataTID>.dgSetting callback)
    {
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
        aa.form.AddField("Data", billdata);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }


    // 랭킹 요청
    public static void ServerGetRank(ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataRankData> aa = ServerObject.GetRank;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }

    // 일반 랭킹 갱신
    public static void ServerRankRenew(int Score, ServerConnect.dgCallback callback = null)
    {
        TServerConnect<ServerDataRankData> aa = ServerObject.RankRenew;
        aa.callback = callback;
        aa.Setting = Server.Set;
        aa.ReSetForm();
        aa.form.AddField("Score", Score);
        aa.form.AddField("ChannelID", ServerExtern.ChannelID);
        aa.form.AddField("Channel", ServerExtern.Channel);
        Server._Call(aa);
    }
}
