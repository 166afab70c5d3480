/*
 * In Awake, sets its own label to the text Is_Price returns for one of entries 500000 to 500005,
 * with "$" appended. The grandparent's name "1" to "6" picks the entry in the same order
 * DoCashMoneyBtn uses, and any other name leaves the label as authored.
 */
using UnityEngine;

using System.Collections.Generic;

public class CBuyWindowCashPrice : CLobbyBuyWindowBase {
	private static Dictionary<string, int> DicParent;

	void Awake()
	{
		switch (transform.parent.parent.name)
        {
			case "1":
                GetComponent<UILabel>().text = Is_Price(500000, null) + "$";
				break;
			case "2":
                GetComponent<UILabel>().text = Is_Price(500001, null) + "$";
				break;
			case "3":
                GetComponent<UILabel>().text = Is_Price(500002, null) + "$";
				break;
			case "4":
                GetComponent<UILabel>().text = Is_Price(500003, null) + "$";
				break;
			case "5":
                GetComponent<UILabel>().text = Is_Price(500004, null) + "$";
				break;
			case "6":
                GetComponent<UILabel>().text = Is_Price(500005, null) + "$";
				break;
		}
	}
}
