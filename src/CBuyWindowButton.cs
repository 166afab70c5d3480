/*
 * Holds the shop's button handlers. Each handler identifies the pressed product from the name of
 * the pressed object's parent, which the item handlers parse as a store ID, the kind of name the
 * price components in this document give to their children. The two pack handlers pass fixed
 * product numbers to Google.CallPay, and DoItemBuyBtn calls ServerExtern.ServerBuyItem directly.
 * DoItemBuyPopupBtn checks the balance before opening a CItemBuyPopup, and the treatment and
 * booster handlers build a CBuyPopup confirmation instead of buying. The two pack handlers and
 * DoItemBuyBtn pass LobbyServer.ResultBuyItem as the callback and save values into
 * MasterData.FromToUserDataInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBuyWindowButton : MonoBehaviour
{
    private static Dictionary<string, int> Pos1;

    private static Dictionary<string, int> Pos2;
    
    public void DoCashMoneyBtn(GameObject target)
    {
		// Parent names "1" to "6" map in order to products 500000 to 500005. Any other name starts
		// no payment, but the balances below are still saved.
		switch(target.transform.parent.name) 
		{
			case "1":
				Google.CallPay( 500000, LobbyServer.ResultBuyItem );
				break;
			case "2":
				Google.CallPay( 500001, LobbyServer.ResultBuyItem );
				break;
			case "3":
				Google.CallPay( 500002, LobbyServer.ResultBuyItem );
				break;
			case "4":
				Google.CallPay( 500003, LobbyServer.ResultBuyItem );
				break;
			case "5":
				Google.CallPay( 500004, LobbyServer.ResultBuyItem );
				break;
			case "6":
				Google.CallPay( 500005, LobbyServer.ResultBuyItem );
				break;
		}
		
		// Copies Cash and Gold into FromToUserDataInfo after CallPay returns, whether or not a
		// case matched.
		MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
		MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
    }

    public void DoMoneyBtn(GameObject target)
    {
		// Same name mapping as DoCashMoneyBtn, but onto products 510150 to 510155.
		switch(target.transform.parent.name) 
		{
			case "1":
				Google.CallPay( 510150, LobbyServer.ResultBuyItem );
				break;
			case "2":
				Google.CallPay( 510151, LobbyServer.ResultBuyItem );
				break;
			case "3":
				Google.CallPay( 510152, LobbyServer.ResultBuyItem );
				break;
			case "4":
				Google.CallPay( 510153, LobbyServer.ResultBuyItem );
				break;
			case "5":
				Google.CallPay( 510154, LobbyServer.ResultBuyItem );
				break;
			case "6":
				Google.CallPay( 510155, LobbyServer.ResultBuyItem );
				break;
		}
		
		MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
		MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
    }

    public void DoItemBuyBtn(GameObject target)
    {
        // Shows the waiting state before parsing. A non-numeric parent name makes int.Parse throw
        // after WaitFor has already been shown.
        LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190122], false);

        // 구매 하려는 아이템 번호
        int id = int.Parse(target.transform.parent.name);
        int Max = Server.DataTable.Store.Length;

        // Saves the ItemID of the matching store row. If no row matches, BuyItemIDSave keeps its
        // previous value, and the request below is still sent.
        for (int i = 0; i < Max; i++)
        {
            if (Server.DataTable.Store[i].StoreID == id)
            {
                MasterData.FromToUserDataInfo.BuyItemIDSave = Server.DataTable.Store[i].ItemID;
                break;
            }
        }

        ServerExtern.ServerBuyItem(id, 1, LobbyServer.ResultBuyItem);
    } 

    /// <summary>
    /// The same linear store lookup as CBuyPopup.GetValue, but it returns Price, and 0 when no
    /// StoreID matches; storeID is only read.
    /// </summary>
    private int GetValue(ref int storeID)
    {
        int Max = Server.DataTable.Store.Length;
        int Key = 0;

        for (int i = 0; i < Max; i++)
        {
            Key = Server.DataTable.Store[i].StoreID;

            if (Key == storeID)
            {
                return Server.DataTable.Store[i].Price;
            }
        }

        return 0;
    }

	public void DoItemBuyPopupBtn(GameObject target)
    {
		// 구매 하려는 아이템 번호
        int id = int.Parse(target.transform.parent.name);
        // The child "Icon" must have a numeric sprite name, because that name is parsed as the
        // item ID passed to the popup.
        int itemID = int.Parse(LobbyFunctions.FindChildObject(target.transform.parent.gameObject, "Icon").GetComponent<UISprite>().spriteName);

        string priceType = LobbyFunctions.FindChildObject(target.transform.parent.gameObject, "type").GetComponent<UISprite>().spriteName;
        int price = GetValue(ref id);
		
        // The "type" sprite name selects which balance is checked. A price equal to the balance
        // passes, a missing store row gives price 0, which always passes, and a sprite name other
        // than the two tested skips the check.
        if (priceType == "icon_Gold")
        {
            if (price > Server.UserData.Currency.Cash)
            {
                LobbyManager.Instance.WaitFor("금액이 부족합니다");
                return;
            }
        }
        else if (priceType == "icon_USD")
        {
            if (price > Server.UserData.Currency.Gold)
            {
                LobbyManager.Instance.WaitFor("금액이 부족합니다");
                return;
            }
        }
		
		CItemBuyPopup buyPopup = LobbyManager.Instance.OpenWindow("ItemBuyPopup").GetComponent<CItemBuyPopup>();
		// 구매 아이템 번호, 이미지 번호, 구매 아이템 타입, 가격
		buyPopup.Setting(ref id, ref itemID, ref priceType, ref price);
		
	}
	
    public void DoTreatmentBuyBtn(GameObject target)
    {				
		// 구매 팝업 UI 프리팹을 가져오기 위함
		Object _popupUIPrefab = null;
        // Takes the first UILobbyList entry named exactly ItemBuyPopup; if none matches, the
        // prefab stays null and Instantiate throws.
        for (int i = 0; i < MasterData.UILobbyList.Length; i++) 
		{
			if(string.Compare(MasterData.UILobbyList[i].name, "ItemBuyPopup") == 0 ) {
				_popupUIPrefab = MasterData.UILobbyList[i];
                break;
			}
		}

		GameObject ConfirmPopup = Instantiate(_popupUIPrefab) as GameObject;
		// Setting the parent first keeps the world position, so localPosition and localScale are
		// reset afterwards relative to MenuUIRoot.
		ConfirmPopup.transform.parent = GameObject.Find("Lobby/MenuUIRoot").transform;
		ConfirmPopup.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		ConfirmPopup.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		CBuyPopup popup = ConfirmPopup.GetComponent<CBuyPopup>();
		
		// target must have a child named "price" that holds a CLobbyBuyWindowBase. SetItemType is
		// the call that gives the popup's yes button its ID.
		CLobbyBuyWindowBase buyWindow = target.transform.FindChild("price").GetComponent<CLobbyBuyWindowBase>();
		popup.SetInfo(ref buyWindow);
        popup.SetItemType(buyWindow.StoreID);
		popup.SetQuantity(buyWindow.TreatmentValue);
		popup.SetPriceValue(buyWindow.PriceValue);
    }
	
    /// <summary>
    /// The same steps as DoTreatmentBuyBtn; any difference between the two purchases comes only
    /// from the CLobbyBuyWindowBase values on target's price child.
    /// </summary>
    public void DoBoosterBuyBtn(GameObject target)
    {
		// 구매 팝업 UI 프리팹을 가져오기 위함
		Object _popupUIPrefab = null;
        for (int i = 0; i < MasterData.UILobbyList.Length; i++) 
		{
			if(string.Compare(MasterData.UILobbyList[i].name, "ItemBuyPopup") == 0 ) {
				_popupUIPrefab = MasterData.UILobbyList[i];
                break;
			}
		}

		GameObject ConfirmPopup = Instantiate(_popupUIPrefab) as GameObject;
		ConfirmPopup.transform.parent = GameObject.Find("Lobby/MenuUIRoot").transform;
		ConfirmPopup.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		ConfirmPopup.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		CBuyPopup popup = ConfirmPopup.GetComponent<CBuyPopup>();
		
		CLobbyBuyWindowBase buyWindow = target.transform.FindChild("price").GetComponent<CLobbyBuyWindowBase>();
		popup.SetInfo(ref buyWindow);
        popup.SetItemType(buyWindow.StoreID);
		popup.SetQuantity(buyWindow.TreatmentValue);
		popup.SetPriceValue(buyWindow.PriceValue);
    }
}
