using UnityEngine;


/// <summary>
/// Singleton bridge to the store's Java plugin. _CallPayment stores PayID and asks the server for a
/// TID. SetTID then sends the purchase request with that TID. PurchaseComplete forwards the result
/// to the server.
/// </summary>
public class AndroidBridge : MonoBehaviour
{
    public static AndroidBridge instance;

    private AndroidJavaObject AndroidPlugin = null;

    private string Tid;                         // 티스토어의 결제 요청 키
    private string strLabelPayment = string.Empty;
    private string strLabelQuery = string.Empty;            // tStore 명령 요청 결과출력 string 

    private int PayID = -1;

    // 티스토어 앱 ID
    private readonly string GameID = "TSTORE_APP_ID";
    // SKPlanet Product ID (SKPlanet에 등록한 Product ID 값으로 변경해주세요)
    private readonly string[] ItemID = new string[]
        {
        "0910029274", "0910029275", "0910029276", "0910029277", "0910029278", "0910029279",
        "0910033658", "0910033659", "0910033660", "0910033661", "0910033662", "0910033663"
        };


    // 영수증 확인 URL
    private readonly string TSTORE_RECEIPT_VERIFY_URL_PRODUCT = "https://iap.tstore.co.kr/digitalsignconfirm.iap";
    private readonly string TSTORE_RECEIPT_VERIFY_URL_DEV = "https://iapdev.tstore.co.kr/digitalsignconfirm.iap";
    /// <summary>
    /// The doubled braces are literal braces for string.Format. The placeholders are txid, appid
    /// and signdata, in that order.
    /// </summary>
    private readonly string TSTORE_RECEIPT_VERIFY_FORMAT = "{{\"txid\" : \"{0}\", \"appid\" : \"{1}\", \"signdata\" : \"{2}\"}}";

    /// <summary>
    /// This writes through instance, so Start must have run first. payID later indexes ItemID, so
    /// it must be 0 to 11.
    /// </summary>
    public void _CallPayment(int payID)
    {
        instance.PayID = payID;
        ServerExtern.ServerGetTid(SetTID);
        
    }
    void Start()
    {
        instance = this;
        // Attaches this thread to the JVM before any JNI calls are made from it.
        AndroidJNI.AttachCurrentThread();
        StartCoroutine(Initiate());
    }

    private void OnDestroy()
    {
        if (AndroidPlugin != null)
        {
            // Releases the Java reference obtained from init.
            AndroidPlugin.Dispose();
        }
        instance = null;
    }

    private System.Collections.IEnumerator Initiate()
    {
        using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.skplanet.iap.unity.MainActivity"))
        {
            // TStore 결제 플러그인 인스턴스 생성
            pluginClass.CallStatic("instance");

            // The plugin instance is created first and init is called a second later. Until init
            // returns, AndroidPlugin is null and payment requests return 0.
            yield return new WaitForSeconds(1.0f);

            // Init
            AndroidPlugin = pluginClass.CallStatic<AndroidJavaObject>("init", 0);
        }
    }

   
   

    public void Error(string err)
    {
        Debug.Log(err);
    }

    public void Log(string str)
    {
        Debug.Log(str);
    }

    // 명령어 요청 결과 수신(사용하지 않음) (SKPlanetIAPPluginActivity.java 에서 호출함)
    public void CommandComplete(string strParam)
    {
        strLabelQuery = "Result of command request = " + strParam;
        Debug.LogWarning(strLabelQuery);
        strLabelQuery = string.Empty;
    }

    /// <summary>
    /// 티스토어 결제 종료 (SKPlanetIAPPluginActivity.java 에서 호출함)
    /// </summary>
    /// <param name="strParam"></param>
    public void PurchaseComplete(string strParam)
    {
        // strParam is passed on unchanged as the billing data. Tid is cleared only after the
        // server call has been started.
        ServerExtern.ServerBilling(strParam, CallBack);
        Tid = string.Empty;
    }

    public void CallBack(int seq)
    {
        Debug.Log("Cash:" + Server.UserData.Currency.Cash + " Gold:" + Server.UserData.Currency.Gold);
    }



    /// <summary>
    /// PayID is used once. It goes back to -1 right after the request is sent.
    /// </summary>
    public void SetTID(ServerDataTID obj)
    {
        instance.CallPaymentRequest(PayID, obj.TID);
        PayID = -1;

    }
  
    /// <summary>
    /// 결제 요청 (요청 코드 반환)
    /// </summary>
    public int CallPaymentRequest(int itemid, string tid)
    {
        // Returns the plugin's request code, or 0 when init has not completed yet.
        if (AndroidPlugin != null)
        {

            Tid = tid;

            Debug.Log(Tid);
            // 결제 요청
            int requestCode
                    = AndroidPlugin.Call<int>("PaymentRequest",
                        GameID,     // content id
                        ItemID[itemid],  // product id
                        Tid);       // tid

            return requestCode;
        }
        else
        {
            Debug.Log("CallPaymentRequest NULL");
        }
        return 0;
    }



    /// <summary>
    /// 명령어 요청(사용하지 않음)
    /// </summary>
    /// <returns></returns>
    public int CallCommandRequest()
    {
        if (AndroidPlugin != null)
        {
            // 명령 요청
            int requestCode
                    = AndroidPlugin.Call<int>("CommandRequest",
                        GameID,     // content id
                        ItemID[0],  // product id
                        "request_purchase_history", // 구매내역 요청
                        0);         // 기타

            return requestCode;
        }
        return 0;
    }



}
