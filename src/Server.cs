/*
 * Sends form requests to the game server over WWW and turns the replies into updates of the shared
 * static UserData and DataTable. _Call hands a ServerConnect to the live instance, and iCall posts
 * its form with headers and waits up to 15 seconds. Callback then unzips the body if isZip is set,
 * checks the result code and passes the JSON to the request's SetJson. Transport, timeout, unzip
 * and parse failures reach ServerExtern.ErrorCall with code 1004, while a server-side failure
 * forwards the server's own code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LitJson;
using System.IO;
using ICSharpCode.SharpZipLib.GZip; // Zip압축 라이브러리 사용
using System.Text;

/// <summary>
/// Sequence numbers that identify each server operation; ServerObject passes them into the request
/// objects it builds.
/// </summary>
public static class eServerSeq
{
    // 유저 정보
    public static readonly int CreateAccount = 10000;
    public static readonly int Login = 10001;
    public static readonly int VersionCheck = 10002;

    // 테이블 수신
    public static readonly int GetScripts = 11000;

    // 체류유저
    public static readonly int StayUser = 20001;

    // 구매
    public static readonly int BuyWeapon = 30000;
    public static readonly int BuyMagazine = 30002;

    // 장착
    public static readonly int Equip = 30003;

    // 업그레이드
    public static readonly int UpgreadArmor = 31000;
    public static readonly int UpgreadWeapon = 31001;

    // 미션 시작
    public static readonly int MissionStart = 40000;

    // 미션 종료
    public static readonly int MissionComplete = 40001;

    // 업적 달성
    public static readonly int Achievement = 50001;

    // 아이템 구매
    public static readonly int BuyItem = 60001;

    // 구글 결제
    public static readonly int GetTID = 61001;
    public static readonly int Verification = 61002;

    // 일일 보상 패키지
    public static readonly int GiftDayCoin = 70002;

    // 랭킹
    public static readonly int GetRank = 100001;
    public static readonly int RankRenew = 100002;
}


public partial class Server : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared in OnDestroy; static calls made while it is null only log and
    /// update ServerTest.label, and no callback or error code is raised.
    /// </summary>
    public static Server instance = null;
    // 내 유저 정보
    public static ServerUserData UserData;

    // 테이블
    public static ServerDataTable DataTable;

    public void Start()
    {
        instance = this;
    }

    public void OnDestroy()
    {
        instance = null;
    }


    // 리소스 데이터 요청
    public static void _GetData()
    {
        if (instance != null)
        {
            instance.StartCoroutine(instance.iGetData());
        }
        else
        {
            ServerTest.label.text = "Server Mono 생성이 아직 안됨.";
            Debug.Log("Server Mono 생성이 아직 안됨.");
        }
    }

    /// <summary>
    /// Fetches an asset bundle from a fixed address; a download error is logged and reported as
    /// error 1004.
    /// </summary>
    public IEnumerator iGetData()
    {
        // Start a download of the given URL
        WWW www = new WWW("http://files.example/Data/Resource.unity3d");
     
        // Wait for download to complete
        yield return www;

        if (www.error != null)
        {
            Debug.LogError(www.error);

            ServerExtern.ErrorCall(1004);

        }
        else
        {
            AssetBundle bundle = www.assetBundle;
        }
    }






    static bool isCall = false;

    // 서버 콜 (통신)
    public static void _Call(ServerConnect data)
    {
        isCall = false;
        if (isCall)
        {
            Debug.Log("앞선 작업이 진행중입니다.");
            return;
        }

        isCall = true;

        if (instance != null)
        {
            instance.Call(data);    // 콜!!
        }
        else           // 서버 모노가 생성이 아직 안됨.
        {
            ServerTest.label.text = "Server Mono 생성이 아직 안됨.";
            Debug.Log("Server Mono 생성이 아직 안됨.");
        }
    }


    private ServerConnect Contact;      // 컨텍
    public void Call(ServerConnect data)
    {

        Contact = data;

        // A form whose encoded data is empty is not sent at all; only the label and the log report
        // it.
        if (Contact.form.data.Length > 0)
        {
            StartCoroutine(iCall());

        }
        else
        {
            ServerTest.label.text = "폼 데이터가 넘어오지 않음.";
            Debug.Log("폼 데이터가 넘어오지 않음.");
        }
    }

    public IEnumerator iCall()
    {
        ServerConnect contact = Contact;    // a call made while this one waits takes Contact over
        // 서버통신 헤더 붙이기
        Dictionary<string, string> headers = Contact.form.headers;

        WWW www = new WWW(Contact.ServerAddress, Contact.form.data, headers);

        // Real time is used so that a paused or slowed timeScale does not stretch the 15 second
        // limit; the check runs every 0.1 seconds, so the timeout can overrun by up to one poll.
        float endTime = Time.realtimeSinceStartup + 15.0f;

        while (!www.isDone)
        {
            if (Time.realtimeSinceStartup > endTime)
            {
                break;  // 더이상 기다리지 않고 WWW 처리 중지.
            }
            yield return new WaitForSeconds(0.1f);
        }

        isCall = false;
        // Restores this coroutine's own request before Callback runs, so SetJson is dispatched to
        // the request that was actually sent here.
        Contact = contact;

        if (www.isDone) // 응답있을때
        {
            if (www.error != null)
            {
                ServerExtern.ErrorCall(1004);

                Debug.LogError(www.error);
            }

            else if (Contact.isZip)
            {
                // An empty body, zipped or not, triggers neither the callback nor an error.
                if (www.bytes.Length > 0)
                {
                    Callback(www.bytes);
                }
            }
            else if (www.text.Length > 0)
            {
                Callback(www.text);
            }
            www.Dispose();
        }
        else  // 응답이 없는 경우
        {
            // Reached only on timeout: the unfinished request is dropped and reported as error
            // 1004.
            www.Dispose();
            ServerExtern.ErrorCall(1004);
            Debug.Log("WWW TimeOut");
        }
    }

    public void Callback(byte[] data)
    {
        // 압축된 응답 해석

        GZipInputStream gzi;
        string json;

        try
        {
            // Decompresses the gzip body and decodes it as UTF-8; a body that is not valid gzip
            // lands in the catch, which logs the raw bytes and reports 1004 instead of going on to
            // parse.
            gzi = new GZipInputStream(new MemoryStream(data));
            using (StreamReader sr = new StreamReader(gzi, Encoding.UTF8))
            {
                json = sr.ReadToEnd();
            }
        }
        catch (System.Exception)
        {
            Debug.Log(System.Text.Encoding.Default.GetString(data));
            ServerExtern.ErrorCall(1004);
            return;
        }

        Callback(json);
    }

    // 압축되지 않은 응답 해석 (isZip false)
    public void Callback(string json)
    {
            try
            {
                ServerCode code = JsonMapper.ToObject<ServerCode>(json);
                // 1000 marks success. For example, CODE 1000 sends the whole JSON to SetJson,
                // while CODE 2001 logs each string of DATA and calls ErrorCall(2001).
                if (code.CODE != 1000)
                {
                    // 서버로 부터 오는 에러
                    ServerErr err = JsonMapper.ToObject<ServerErr>(json);
                    foreach (string debug in err.DATA)
                    {
                        Debug.Log(debug);
                    }

                    ServerExtern.ErrorCall(code.CODE);
                }
                else
                {
                    Contact.SetJson(ref json);       // 제이슨 파싱
                }
            }
            catch (System.Exception)
            {
                // Any exception from parsing or from SetJson itself ends here and is reported as
                // 1004, with the raw JSON logged.
                Debug.Log(json);
                ServerExtern.ErrorCall(1004);
            }
    }







    // 위 응답해석 호출 함수모음

    public static void Set(ServerUserData data)
    { UserData = data; }
    /// <summary>
    /// These overloads replace only the named parts of UserData and leave the rest untouched, so
    /// they build on the full UserData stored by Set(ServerUserData).
    /// </summary>
    public static void Set(ServerDataUser data)
    { UserData.User = data; }
    public static void Set(ServerDataCurrency data)
    { UserData.Currency = data; }
    public static void Set(ServerDataStamina data)
    { UserData.Stamina = data; }
    public static void Set(ServerDataItem[] data)
    { UserData.ItemList = data; }
    public static void Set(ServerDataWeapon[] data)
    { UserData.WeaponList = data; }
    public static void Set(ServerDataMail[] data)
    { UserData.Mail = data; }
    // 아이템 사기
    public static void Set(ServerDataBuyItem data)
    {
        // A store purchase reply carries most of the user state, so seven parts are replaced at
        // once.
        UserData.Currency = data.Currency;
        UserData.ItemList = data.ItemList;
        UserData.Stamina = data.Stamina;
        UserData.User = data.User;
        UserData.AccumulateDay = data.AccumulateDay;
        UserData.AccumulateUser = data.AccumulateUser;
        UserData.WeaponList = data.WeaponList;
    }

    public static void Set(ServerDataBuyWeapon data)
    {
        UserData.Currency = data.Currency;
        UserData.WeaponList = data.WeaponList;
    }


    public static void Set(ServerDataArmorUP data)
    {
        UserData.Currency = data.Currency;
        UserData.User = data.User;
    }

    public static void Set(ServerDataWeaponUP data)
    {
        UserData.Currency = data.Currency;
        UserData.ItemList = data.ItemList;
        UserData.WeaponList = data.WeaponList;
    }

    public static void Set(ServerDataAchievement data)
    {
        UserData.Achievement = data.Achievement;
        UserData.Currency = data.Currency;
        UserData.ItemList = data.ItemList;
    }
    public static void Set(ServerDataDayQuest data)
    {
        UserData.Currency = data.Currency;
        UserData.DayQuest = data.DayQuest;
        UserData.ItemList = data.ItemList;
        UserData.AccumulateDay = data.AccumulateDay;
    }
    // 클리어
    public static void Set(ServerDataClear data)
    {
        // A mission clear replaces six parts; Stamina, Achievement and DayQuest are left as they
        // were.
        UserData.User = data.User;
        UserData.Currency = data.Currency;
        UserData.ItemList = data.ItemList;
        UserData.WeaponList = data.WeaponList;
        UserData.AccumulateDay = data.AccumulateDay;
        UserData.AccumulateUser = data.AccumulateUser;
    }

    //-----Google
    public static void Set(ServerDataTID data)
    {
    }

    /// <summary>
    /// 테이블 수신
    /// </summary>
    public static void Set(ServerDataTable data)
    {
        // Table data is kept apart from UserData and replaced whole.
        DataTable = data;
    }
    /// <summary>
    /// 일일 보상 패키지
    /// </summary>
    public static void Set(ServerDataGiftDayCoin data)
    {
        UserData.Currency = data.Currency;
        UserData.GiftDayCoinTime = data.GiftDayCoinTime;
    }

    /// <summary>
    /// 랭킹 데이터
    /// </summary>
    /// <param name="data"></param>
    public static void Set(ServerDataRankData data)
    {
    }




}
