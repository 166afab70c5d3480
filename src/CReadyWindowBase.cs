using UnityEngine;

/// <summary>
/// Shared state for ready-screen items; ItemValueLabel must be set before Is_ItemValue is called.
/// </summary>
public class CReadyWindowBase : MonoBehaviour {

	protected UISprite UseSprite;
	protected UISprite UseHighlight;
	protected UILabel ItemValueLabel;

	public int ItemID;
	public int ItemValue;

	public bool UseItemEnable;


	public void Is_ItemValue(int id)
	{
		// The label is written "0" for each non-matching entry until a match overwrites it; if the
		// item is not owned, ItemID and ItemValue keep their previous values.
		for(int i = 0; i < Server.UserData.ItemList.Length; i++)
		{
			if(id == Server.UserData.ItemList[i].ItemID)
			{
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
