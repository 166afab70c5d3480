using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

// 결제정보
class ConsumeInfo
{
    public string OrderId;
    public string packageName;
    public string Sku;
    public string PurchaseData;
    public string Signature;
    public string Payload;
    public string Token;
}



/// <summary>
/// All state is static. CallPay reaches the instance through mThis, which is set only in Start.
/// </summary>
public class Google : MonoBehaviour
{
    private static Google mThis;            // 자신 캐싱용
    private static AndroidJavaObject AndroidPlugin = null;      // 자바와 관련된 매체
    private static System.Action<int> ServerCallBack;           // 서버에서 들어오는 콜백
    private static System.Action<string> PaymentCallBack;       // 결제에 대한 정보 콜백
    private static string AppID;             // 구글 마켓 Appid (구글 퍼블리싱용)
    private static string GoogleKey;        // 구글 마켓 Key
    public static Dictionary<int, string> PayItemID;    // 유니티에서 사용하는 판매 ID에 대한 키 설정

    /// <summary>
    /// 초기화 설정       : KEY
    /// </summary>
    static Google()
    {
        GoogleKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        // Keys are the game's pay IDs and values are store SKUs. CallPaymentRequest reads this
        // with the indexer, so an ID not listed here throws KeyNotFoundException.
        PayItemID = new Dictionary<int, string>();

        PayItemID.Add(500000, "id500000");
        PayItemID.Add(500001, "id500001");
        PayItemID.Add(500002, "id500002");
        PayItemID.Add(500003, "id500003");
        PayItemID.Add(500004, "id500004");
        PayItemID.Add(500005, "id500005");

        PayItemID.Add(510150, "id510150");
        PayItemID.Add(510151, "id510151");
        PayItemID.Add(510152, "id510152");
        PayItemID.Add(510153, "id510153");
        PayItemID.Add(510154, "id510154");
        PayItemID.Add(510155, "id510155");
    }
    /// <summary>
    /// 구글 자바 플러그인 연동
    /// </summary>
    private IEnumerator Start()
    {
        mThis = this;
        // Plugin setup waits one second after Start.
        yield return new WaitForSeconds(1);
        Initiate();
    }
    /// <summary>
    /// Returns true only on Android once currentActivity is held. InAppInit runs only the first
    /// time AndroidPlugin is set.
    /// </summary>
    private static bool Initiate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJNI.AttachCurrentThread();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            if (jc != null)
            {
                if (AndroidPlugin == null)
                {
                    AndroidPlugin = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    AndroidPlugin.Call("InAppInit", GoogleKey, true);
                }

                jc.Dispose();

                if (AndroidPlugin == null)
                    return false;
                else
                    return true;
            }
            else
                return false;

        }
        return false;
    }

    /// <summary>
    /// 외부에서 접근 구글 결제
    /// </summary>
    public static void CallPay(int PayID, System.Action<int> CallBack)
    {
        // Only one callback is kept. A second CallPay before the first finishes replaces it for
        // both flows.
        ServerCallBack = CallBack;
        // 외부에서 서버에 TID를 요청.
        ServerExtern.ServerGetTid((ServerDataTID obj) => {
            // TID를 수신하며 결제 요청
            mThis.CallPaymentRequest(PayID, obj.TID, (string billing) => {
                Debug.Log(billing);
                // Any billing text containing "err" counts as failure. It is reported as 9999 and
                // never sent to the server.
                if (billing.Contains("err"))
                    ServerCallBack(9999);
                else
                    // 결제에 대한 정보를 서버에게 요청.
                    ServerExtern.ServerBilling(billing, (int seq) => {
                        ServerCallBack(seq);
                    });
            });
        });


    }

    /// <summary>
    /// 구글 판매 호출
    /// </summary>
    public void CallPaymentRequest(int ItemID, string TID, System.Action<string> CallBack)
    {
        // One-shot: ConsumeComplete invokes this once, then clears it.
        PaymentCallBack = CallBack;

        AndroidPlugin.Call("InAppBuyItem", PayItemID[ItemID], TID);

    }




    /// <summary>
    /// 로그 찍기/ 실패 메세지면 서버 콜백에 실패 코드 넘겨줌
    /// </summary>
    /// <param name="str"></param>
    public void Log(string str)
    {
        Debug.Log(str);
        // Only these exact plugin messages map to failure code 9999. Any other text is just
        // logged.
        if (str == "결제실패" ||
            str == "인벤토리 로딩 실패" ||
            str == "Helper 삭제됨." ||
            str == "아이템 소비 실패" ||
            str == "아이템 소비 에러")
            ServerCallBack(9999);
    }


    public struct ConsumeData
    {
        public string PurchaseData;
        public string Signature;
    }

    /// <summary>
    /// 구글 판매 종료
    /// </summary>
    public void PurchaseComplete(string strParam)
    {
        // 서버 콜백으로 실패 코드 넘겨줌
        ServerCallBack(9999);
    }

    /// <summary>
    /// 결제에 대한 정보 받아옴.
    /// </summary>
    public void ConsumeComplete(string strParam)
    {
        // Only PurchaseData from the parsed JSON is passed on. It becomes the billing data sent to
        // the server.
        ConsumeInfo TempData = JsonMapper.ToObject<ConsumeInfo>(strParam);

        
        PaymentCallBack(TempData.PurchaseData);
        PaymentCallBack = null;
    }

    [System.Serializable]
    public struct Verification
    {
        public string orderId;
        public string packageName;
        public string productID;
        public string purchaseTime;
        public string purchaseState;
        public string developerPayload;
        public string purchaseToken;
    }


}
