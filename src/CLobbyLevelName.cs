using UnityEngine;

/// <summary>
/// Shows the level as "Lv." followed by the number, e.g. "Lv.7".
/// </summary>
public class CLobbyLevelName : CLobbyLevelWindowBase
{
	// Use this for initialization
	void Start ()
	{
		GetComponent<UILabel>().text = "Lv." + Server.UserData.User.UserLV.ToString();
	}
}
