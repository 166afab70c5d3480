using UnityEngine;

/// <summary>
/// Fills the label with the user's nickname.
/// </summary>
public class CLobbyUserName : CLobbyLevelWindowBase
{
	// Use this for initialization
	void Awake ()
	{
		GetComponent<UILabel>().text = Server.UserData.User.NickName;
	}
}
