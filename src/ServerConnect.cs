/*
 * Base request holding address, gzip flag, form and completion callback; Server passes the success
 * JSON to SetJson.
 */
using UnityEngine;


public class ServerConnect
{
    public string ServerAddress;        // 서버 주소
    public dgCallback callback;         // 응답 처리 후 호출
    public bool isZip = true;
    public WWWForm form = new WWWForm();

    public virtual void SetJson(ref string json)
    {
    }

    public delegate void dgCallback(int seq);
}
