/*
 * Adds only an empty Awake to CLobbyBuyWindowBase's price helpers.
 */
using UnityEngine;

public class CBuyWindowTap : CLobbyBuyWindowBase 
{
	void Awake () 
	{

	}
}
