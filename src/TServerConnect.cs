using UnityEngine;
using LitJson;
using System.Security.Cryptography;
using System;

/// <summary>
/// One instance per request code. The seq passed in is sent with every request and handed back to
/// callback.
/// </summary>
public class TServerConnect<T> : ServerConnect {

	public delegate void dgSetting(T data);
	
	//받은 데이터를 처리할때 사용할 델리게이터
	public dgSetting Setting;

	ServerData<T> data;
	int seq;

	public TServerConnect(int ctr) {
		isZip = true;
		seq = ctr;
		ServerAddress = "http://game-server.example";
		form.AddField("isZip", 1);
		form.AddField("UDID", ServerExtern.UDID);
		form.AddField("seq", ctr);
	}

	/// <summary>
	/// Rebuilds the form with only the three base fields, dropping anything added since, and reads
	/// ServerExtern.UDID again.
	/// </summary>
	public void ReSetForm() {
		form = new WWWForm();
		form.AddField("isZip", 1);
		form.AddField("UDID", ServerExtern.UDID);
		form.AddField("seq", seq);
	}

	/// <summary>
	/// Any exception from parsing, Setting or callback is caught, the raw reply is logged and the
	/// error callback gets 1004, as for any other unreadable reply. Setting may be left unassigned.
	/// </summary>
	public override void SetJson(ref string json) {
		try {
			T result = JsonMapper.ToObject<ServerData<T>>(json).DATA;

			if (Setting != null) {
				Setting(result);
			}
			if (callback != null) {
				callback(seq);
			}
		}
		catch(Exception) {
			Debug.Log(json);
			ServerExtern.ErrorCall(1004);
		}
	}
}
