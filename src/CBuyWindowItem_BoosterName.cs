/*
 * In Awake, writes one of nine StringData store strings into its own label, chosen by the parent's
 * name "1" to "9". The name is compared as text and is not parsed, so a name such as "01" or "10"
 * matches no case and the label keeps its authored text.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBuyWindowItem_BoosterName : CLobbyBuyWindowBase {
    private static Dictionary<string, int> DicParent;

	void Awake()
	{
		switch (transform.parent.name)
        {
		case "1":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().BulletLimitName;
			break;
		case "2":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().ReloadName;
			break;
		case "3":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().DamageName;
			break;
		case "4":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().DoubleMoneyName;
			break;
		case "5":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().CriticalName;
			break;
		case "6":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().ExpLevel1Name;
			break;
		case "7":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().ExpLevel2Name;
			break;
		case "8":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().ExpLevel3Name;
			break;
		case "9":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().ExpLevel4Name;
			break;
		}
	}
}
