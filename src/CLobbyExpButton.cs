/*
 * Labels its first child with table string 190051; UseButton does nothing.
 */
using UnityEngine;

public class CLobbyExpButton : CLobbyLevelWindowBase {
	
	// Use this for initialization
	void Awake () {
		transform.GetChild(0).GetComponent<UILabel>().text = StringData.instace.GetExpUsePotionString().StringID[190051];
	}

	public void UseButton()
	{
	}
}
