/*
 * Gives buy-window labels store-table lookups by StoreID, returning comma-formatted text. Is_Price
 * returns the price and records the row in the public fields, and Is_Value returns the
 * StoreSaleValue. Both return the text "null" when no row matches.
 */
using UnityEngine;

public class CLobbyBuyWindowBase : MonoBehaviour
{
	protected CBuyPopup BuyPopup;
	public int ItemID;
	public int StoreID;
	public int PriceType;
	public int PriceValue;
	public int TreatmentValue;

	/// <summary>
	/// 가격을 알려주고 셋팅한다.
	/// </summary>
	/// <param name="id">Identifier.</param>
	protected string Is_Price(int id, Transform target = null)
	{
		int storeID = 0;
		for (int i = 0; i<Server.DataTable.Store.Length; i++) 
		{
			// ItemID and StoreID are written for every row scanned, so with no match they end up
			// holding the last row's values.
			storeID =  Server.DataTable.Store[i].StoreID;
			ItemID = Server.DataTable.Store[i].ItemID;
			StoreID = storeID;
			if (storeID == id)
			{
				if(target != null)
				{
					PriceType = Server.DataTable.Store[i].PriceType;
					TreatmentValue = Server.DataTable.Store[i].StoreSaleValue;
					PriceValue = Server.DataTable.Store[i].Price;

					// PriceType 1 clears the target's sprite, 2 sets "icon_USD" and 3 sets
					// "icon_Gold"; any other value leaves the sprite unchanged. PriceType,
					// TreatmentValue and PriceValue are only recorded when a target is given.
					switch(Server.DataTable.Store[i].PriceType)
					{
					case 1:
						target.GetComponent<UISprite>().spriteName = string.Empty;
						break;
					case 2: // cash
						target.GetComponent<UISprite>().spriteName = "icon_USD";
						break;
					case 3: // gold
						target.GetComponent<UISprite>().spriteName = "icon_Gold";
						break;
					}
				}
				return LobbyFunctions.GetNumberWithComma(Server.DataTable.Store[i].Price);
			}				
		}		   
		return "null";
	}
	
	protected string Is_Value(int id)
	{
		int storeID = 0;
		for (int i = 0; i<Server.DataTable.Store.Length; i++)  {
			storeID =  Server.DataTable.Store[i].StoreID;
			
			if (storeID == id)			
				return LobbyFunctions.GetNumberWithComma(Server.DataTable.Store[i].StoreSaleValue);
		}	
		return "null";
	}
}
