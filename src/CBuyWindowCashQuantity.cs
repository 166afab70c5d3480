/*
 * In Awake, writes Is_Value's text for entry 500000 to 500005 into its own label. The
 * grandparent's name "1" to "6" picks the entry in the same order as CBuyWindowCashPrice, and any
 * other name leaves the label unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBuyWindowCashQuantity : CLobbyBuyWindowBase {
	private static Dictionary<string, int> DicParent;

	void Awake()
	{
		switch (transform.parent.parent.name)
        {
		case "1":
			GetComponent<UILabel>().text = Is_Value(500000);
			break;
		case "2":
			GetComponent<UILabel>().text = Is_Value(500001);
			break;
		case "3":
			GetComponent<UILabel>().text = Is_Value(500002);
			break;
		case "4":
			GetComponent<UILabel>().text = Is_Value(500003);
			break;
		case "5":
			GetComponent<UILabel>().text = Is_Value(500004);
			break;
		case "6":
			GetComponent<UILabel>().text = Is_Value(500005);
			break;
		}
	}
}
