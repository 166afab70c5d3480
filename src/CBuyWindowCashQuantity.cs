using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Quantity label for cash slots "1".."6", matched by the grandparent's name to ids 500000..500005.
/// </summary>
public class CBuyWindowCashQuantity : CLobbyBuyWindowBase {
	private static Dictionary<string, int> DicParent;

	void Awake()
	{
		switch (transform.parent.parent.name)
        {
		case "1":
			GetComponent<UILabel>().text = Is_Value(500000).ToString();
			break;
		case "2":
			GetComponent<UILabel>().text = Is_Value(500001).ToString();
			break;
		case "3":
			GetComponent<UILabel>().text = Is_Value(500002).ToString();
			break;
		case "4":
			GetComponent<UILabel>().text = Is_Value(500003).ToString();
			break;
		case "5":
			GetComponent<UILabel>().text = Is_Value(500004).ToString();
			break;
		case "6":
			GetComponent<UILabel>().text = Is_Value(500005).ToString();
			break;
		}
	}
}
