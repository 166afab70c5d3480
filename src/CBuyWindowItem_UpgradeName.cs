/*
 * Sets this label to a weapon item name chosen by its parent's name. Parents "1" through "12"
 * select WeaponItemName entries 0 through 11, so a row's name is its one-based slot. Any other
 * parent name leaves the label text as it was.
 */
using UnityEngine;

public class CBuyWindowItem_UpgradeName : CLobbyBuyWindowBase
{
	// Use this for initialization
	void Awake () 
	{
		// Each case differs only in the index, which is the parent's number minus one; parent "7"
		// reads WeaponItemName[6]. The store string list needs at least twelve entries for "12" to
		// resolve.
		switch(transform.parent.name)
		{
		case "1":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[0];
			break;
		case "2":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[1];
			break;
		case "3":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[2];
			break;
		case "4":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[3];
			break;
		case "5":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[4];
			break;
		case "6":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[5];
			break;
		case "7":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[6];
			break;
		case "8":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[7];
			break;
		case "9":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[8];
			break;
		case "10":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[9];
			break;
		case "11":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[10];
			break;
		case "12":
			GetComponent<UILabel>().text = StringData.instace.GetStoreString().WeaponItemName[11];
			break;
		}
	}
}
