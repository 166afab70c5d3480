/*
 * Fills the upgrade price rows. Awake walks the store table in order and takes each entry whose
 * StoreID is from 500900 to 500911. For each one it renames the next child row to the StoreID,
 * sets its icon to the ItemID and writes the price through Is_Price.
 */
using UnityEngine;

public class CBuyWindowItem_UpgradePrice : CLobbyBuyWindowBase
{
	void Awake()
	{
		Transform mTransform = transform;

		UILabel Label = null;		
		Transform GridTr = null;
		Transform TypeTr = null;
		
		int tableLength = Server.DataTable.Store.Length; 
		int start = 500900;
		int end = 500911;
		int index = 0;
		
		for (int i = 0; i< tableLength ; i++)
		{
			if(Server.DataTable.Store[i].StoreID >= start && Server.DataTable.Store[i].StoreID <= end)
			{
				ServerTableStore StoreTable = Server.DataTable.Store[i];
				// The n-th matching entry fills child n, so this transform needs at least as many
				// children as there are matching entries.
				GridTr = mTransform.GetChild(index).Find("type");
				Label = GridTr.Find("price").GetComponent<UILabel>();
				
				SetSprite(ref mTransform, ref index, StoreTable.StoreID, StoreTable.ItemID);
				Label.text = Is_Price(StoreTable.StoreID, GridTr);
				index++;
				
			}
			else if(i > end)
			{
				break;
			}

		}	
	}

	void SetSprite(ref Transform Base, ref int index, int storeID, int imageID)
	{
		Base.GetChild(index).name = storeID.ToString();
		Base.GetChild(index).Find("Icon").GetComponent<UISprite>().spriteName = imageID.ToString();
	}
}
