/*
 * Shows a cash pack's price with a "$" suffix, picked by the grandparent's name: "1" to "6" map to
 * store IDs 510150 to 510155. An ID not in the table makes Is_Price return "null", shown as
 * "null$".
 */
using UnityEngine;

public class CBuyWindowMoneyPrice : CLobbyBuyWindowBase {

	// Use this for initialization
	void Awake () 
	{
		switch(transform.parent.parent.name)
		{
		case "1":
			GetComponent<UILabel>().text = Is_Price(510150) + "$";
			break;
		case "2":
			GetComponent<UILabel>().text = Is_Price(510151) + "$";
			break;
		case "3":
			GetComponent<UILabel>().text = Is_Price(510152) + "$";
			break;
		case "4":
			GetComponent<UILabel>().text = Is_Price(510153) + "$";
			break;
		case "5":
			GetComponent<UILabel>().text = Is_Price(510154) + "$";
			break;
		case "6":
			GetComponent<UILabel>().text = Is_Price(510155) + "$";
			break;
		}
	}
}
