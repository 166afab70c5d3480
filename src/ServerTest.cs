using UnityEngine;
using System;

public class ServerTest : MonoBehaviour {

	public static UILabel label;

	void Start() {
		label = this.GetComponent<UILabel>();
	}

	private int cont = 0;
	private bool istrue = true;
	/// <summary>
	/// Counts 200 Update calls, then requests the data table once. The delay depends on frame rate,
	/// and istrue stops the request from repeating.
	/// </summary>
	void Update() {
		if (cont >= 200) {
			if (istrue) {
				istrue = false;
				ServerExtern.ServerDataTable(Callback);
			}
		}
		else {
			cont += 1;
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
