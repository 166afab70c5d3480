/*
 * Shows how many of an item the user owns, picked by the parent's name: "1" to "4" map to item IDs
 * 700010, 700029, 700030 and 700031.
 */
using UnityEngine;

public class CLobbyQuantity : CLobbyLevelWindowBase {
	
	// Use this for initialization
	void Awake () {

		switch(transform.parent.name)
		{
		case "1":
			transform.GetComponent<UILabel>().text = GetItem(700010).ToString();
			break;
		case "2":
			transform.GetComponent<UILabel>().text = GetItem(700029).ToString();
			break;
		case "3":
			transform.GetComponent<UILabel>().text = GetItem(700030).ToString();
			break;
		case "4":
			transform.GetComponent<UILabel>().text = GetItem(700031).ToString();
			break;		
		}	
	}

	int GetItem(int id)
	{
		// Returns the Count of the first ItemList entry with that ID, or 0 if the user holds none.
		for(int i = 0 , c = Server.UserData.ItemList.Length; i < c ; i++)
		{
			if(Server.UserData.ItemList[i].ItemID == id)
			{
				return Server.UserData.ItemList[i].Count;
			}
		}
		return 0;
	}
}
