using UnityEngine;
using System;

public class ServerTest : MonoBehaviour {

	public static UILabel label;

	void Start() {
		label = this.GetComponent<UILabel>();
	}

	private int updateCount = 0;
	private bool requestPending = true;
	/// <summary>
	/// Counts 200 Update calls, then requests the data table once. The delay depends on frame rate,
	/// and requestPending stops the request from repeating.
	/// </summary>
	void Update() {
		if (updateCount >= 200) {
			if (requestPending) {
				requestPending = false;
				ServerExtern.ServerDataTable(Callback);
			}
		}
		else {
			updateCount += 1;
		}
	}

	/// <summary>
	/// Chains the requests: the data table reply triggers login, and the login reply triggers the
	/// version request.
	/// </summary>
	void Callback(int seq) {
		if(seq == eServerSeq.GetScripts) {
			ServerExtern.ServerUserLogin(1,"asdfg","asdfg", Callback);
		}
		else if(seq == eServerSeq.Login) {
			ServerExtern.ServerVersion(
				(ServerDataVersion data) => 
				{ 
				Debug.Log(data.Version); 
			} 
			);
		}
		else if(seq == eServerSeq.BuyItem) {
			
		}
		else if(seq == eServerSeq.Achievement) {
		}
	}

	private static TServerConnect<ServerDataVersion>.dgSetting ri;
}
