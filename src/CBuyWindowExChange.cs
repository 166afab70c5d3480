/*
 * Sets its own label to the fixed text ExChange on Awake.
 */
using UnityEngine;

public class CBuyWindowExChange : CLobbyBuyWindowBase {
	void Awake()
	{
		GetComponent<UILabel>().text = "ExChange";
	}
}
