using LitJson;

public class ServerUserData
{
    // 유저
    public ServerDataUser User;
    // 재화
    public ServerDataCurrency Currency;
    // 스테미나
    public ServerDataStamina Stamina;
    // 아이템 리스트
    public ServerDataItem[] ItemList;
    // 무기 리스트
    public ServerDataWeapon[] WeaponList;
    // 우편함
    public ServerDataMail[] Mail;

    public ServerDataAchievement.Data[] Achievement;
    public ServerDataAchievement.Data[] AchievementDefine;
    public int[] AchievementListCurrency;
    public int[] AchievementListMission;
    public int[] AchievementClearRate;

    public ServerDataDayQuest.Data[] DayQuest;
    public ServerDataDayQuest.Data[] DayQuestDefine;
    public int[] DayQuestListCurrency;
    public int[] DayQuestListMission;
    public int[] DayQuestClearRate;


    // 누적 결과값
    public ServerDataAccumulateDay AccumulateDay;
    public ServerDataAccumulateUser AccumulateUser;

    public int[] GiftDayCoinTime;
    public int[] GiftDayCoinTimeDefine;
    public int[] GiftDayCoinList;
}
//////////////////////////////////////////////////////////////////////////////////////////
// 테이블
public class ServerDataTable
{
    public ServerDataWeaponStatus[,] WeaponStatus;
    public ServerDataItemStatus[,] ItemStatus;
    public ServerDataStatus[] Status;
}

//****            서버 호출          ****
//**     SERVER REQUEST SERVERCALL     **
public static class ServerObject
{
    public static ServerConnect ServerAddress = new ServerConnect()
    {
        ServerAddress = @"http://api.example/Server/Connect.php",
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    public static ServerConnect VersionCheckServerAddress = new ServerConnect()
    {
        ServerAddress = @"http://files.example/google/version.php",
        isZip = false,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*테이블 수신*----**----*
    public static TServerConnect<ServerDataTable> DataTable = new TServerConnect<ServerDataTable>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),
        Setting = null,
    };

    //*----**----*유저 생성*----**----*
    public static TServerConnect<ServerUserData> UserCreate = new TServerConnect<ServerUserData>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*유저 로그인*----**----*
    public static TServerConnect<ServerUserData> UserLogin = new TServerConnect<ServerUserData>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*버전 정보 요청*----**----*
    public static TServerConnect<ServerDataVersion> Version = new TServerConnect<ServerDataVersion>()
    {
        ServerAddress = ServerObject.VersionCheckServerAddress.ServerAddress,
        isZip = false,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*체류유저*----**----*
    public static TServerConnect<ServerDataNull> StayUser = new TServerConnect<ServerDataNull>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*무기 구매*----**----*
    public static TServerConnect<ServerDataBuyWeapon> BuyWeapon = new TServerConnect<ServerDataBuyWeapon>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*잡지 구매*----**----*
    public static TServerConnect<ServerDataBuyWeapon> BuyMagazine = new TServerConnect<ServerDataBuyWeapon>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*장착*----**----*
    public static TServerConnect<ServerDataUser> Equip = new TServerConnect<ServerDataUser>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*스테이지 출정*----**----*
    public static TServerConnect<ServerDataStamina> InStage = new TServerConnect<ServerDataStamina>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*미션 클리어*----**----*
    public static TServerConnect<ServerDataClear> MissionClear = new TServerConnect<ServerDataClear>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };


    //*----**----*강화 방어구*----**----*
    public static TServerConnect<ServerDataArmorUP> ArmorUP = new TServerConnect<ServerDataArmorUP>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };
    //*----**----*강화 무기*----**----*
    public static TServerConnect<ServerDataWeaponUP> WeaponUP = new TServerConnect<ServerDataWeaponUP>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*아이템 구매*----**----*
    public static TServerConnect<ServerDataBuyItem> BuyItem = new TServerConnect<ServerDataBuyItem>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*업적 달성*----**----*
    public static TServerConnect<ServerDataAchievement> AchievementClear = new TServerConnect<ServerDataAchievement>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*일일 퀘스트 보상*----**----*
    public static TServerConnect<ServerDataDayQuest> DayQuestClear = new TServerConnect<ServerDataDayQuest>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*일일 보상 패키지*----**----*
    public static TServerConnect<ServerDataGiftDayCoin> GiftDayCoin = new TServerConnect<ServerDataGiftDayCoin>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //////////////////////////////////////////////////////////////////////////// 구글 인앱

    //*----**----*TID 요청*----**----*
    public static TServerConnect<ServerDataTID> GetTID = new TServerConnect<ServerDataTID>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };

    //*----**----*결제에 대한 정보*----**----*
    public static TServerConnect<ServerDataCurrency> Billing = new TServerConnect<ServerDataCurrency>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };
    //*----**----*랭킹 정보*----**----*
    public static TServerConnect<ServerDataRankData> GetRank = new TServerConnect<ServerDataRankData>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };
    public static TServerConnect<ServerDataRankData> RankRenew = new TServerConnect<ServerDataRankData>()
    {
        ServerAddress = ServerObject.ServerAddress.ServerAddress,
        isZip = true,
        form = new UnityEngine.WWWForm(),

    };
}
