/*
 * Shows the StoreSaleValue of store IDs 510150 to 510155, picked by the grandparent's name "1" to
 * "6", through Is_Value. Is_Value gives "null" for an ID not in the table.
 */
using UnityEngine;

public class CBuyWindowMoneyQuantity : CLobbyBuyWindowBase {

	// Use this for initialization
	void Awake () 
	{
		switch(transform.parent.parent.name)
		{
		case "1":
			GetComponent<UILabel>().text = Is_Value(510150);
			break;
		case "2":
			GetComponent<UILabel>().text = Is_Value(510151);
			break;
		case "3":
			GetComponent<UILabel>().text = Is_Value(510152);
			break;
		case "4":
			GetComponent<UILabel>().text = Is_Value(510153);
			break;
		case "5":
			GetComponent<UILabel>().text = Is_Value(510154);
			break;
		case "6":
			GetComponent<UILabel>().text = Is_Value(510155);
			break;
		}
	}
}
