/*
 * Holds a ready-screen item slot's ID, owned count and use state. Is_ItemValue fills them from
 * Server.UserData.ItemList and needs ItemValueLabel to be set by the subclass first.
 */
using UnityEngine;

public class CReadyWindowBase : MonoBehaviour {

	protected UISprite UseSprite;
	protected UISprite UseHighlight;
	protected UILabel ItemValueLabel;

	public int ItemID;
	public int ItemValue;

	public bool UseItemEnable;


	public void Is_ItemValue(int id)
	{
		// An item that is not owned shows "0" and has no ID or count.
		ItemID = 0;
		ItemValue = 0;
		ItemValueLabel.text = "0";
		for(int i = 0; i < Server.UserData.ItemList.Length; i++)
		{
			if(id == Server.UserData.ItemList[i].ItemID)
			{
				// On the first match, this also sets the BoosteritemStore sprite name to the ID,
				// so 700005 gives "700005".
				ItemID = Server.UserData.ItemList[i].ItemID;
				ItemValue = Server.UserData.ItemList[i].Count;
				ItemValueLabel.text = ItemValue.ToString();
				transform.FindChild("BoosteritemStore").GetComponent<UISprite>().spriteName = id.ToString();
				break;
			}
			else
				ItemValueLabel.text = "0";
		}
	}
}
