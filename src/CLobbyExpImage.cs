/*
 * Sets this sprite to a potion's ItemID picked by the parent's name, with "1" to "4" mapping to
 * Potion rows 0 to 3. Other names leave the sprite unchanged.
 */
using UnityEngine;

public class CLobbyExpImage : CLobbyLevelWindowBase {
	
	// Use this for initialization
	void Awake () {

		switch(transform.parent.name)
		{
		case "1":
			transform.GetComponent<UISprite>().spriteName = Server.DataTable.Potion[0].ItemID.ToString();
			break;
		case "2":
			transform.GetComponent<UISprite>().spriteName = Server.DataTable.Potion[1].ItemID.ToString();
			break;
		case "3":
			transform.GetComponent<UISprite>().spriteName = Server.DataTable.Potion[2].ItemID.ToString();
			break;
		case "4":
			transform.GetComponent<UISprite>().spriteName = Server.DataTable.Potion[3].ItemID.ToString();
			break;		
		}	
	}
}
