/*
 * Runs the quantity popup for buying one store item. Setting loads the store ID, icons, unit price
 * and the balance left after one unit. Start sets the count to 1 and subscribes the held plus and
 * minus buttons. Each press moves the count within 1 to 1000000 and the shown balance by one
 * Price. OnYesButton sends the count and saves the balances, and OnDestroy removes both
 * subscriptions.
 */
using UnityEngine;

public class CItemBuyPopup : MonoBehaviour 
{
	public CButtonPress PressButtonPlus;
	public CButtonPress PressButtonMinus;
	public UISprite ItemType;
	public UISprite MoneyType;
	public UILabel ItemBuyCount;
	public UILabel AfterMoeny;

	/// <summary>
	/// After Setting with a recognised price type, CurMoney is the balance left after buying Count
	/// units at Price each.
	/// </summary>
	int Count;
	int Price;
	int CurMoney;
	int StoreID;
		
	void Start()
	{	
		Count = 1;
		ItemBuyCount.text = Count.ToString();

		PressButtonPlus.onEventPressBtn += OnPlusPress;
		PressButtonMinus.onEventPressBtn += OnMinusPress;	
	}

	void OnDestroy()
	{
		PressButtonPlus.onEventPressBtn -= OnPlusPress;
		PressButtonMinus.onEventPressBtn -= OnMinusPress;

		Debug.Log("dddd");
	}

	public void Setting(ref int storeID, ref int itemID, ref string priceType, ref int priceValue)
	{
		StoreID = storeID;
		ItemType.spriteName = itemID.ToString();
		ItemType.MakePixelPerfect();
		// MakePixelPerfect first sizes the sprite to its source image; the fixed 0.4 scale then
		// shrinks that size.
		ItemType.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		MoneyType.spriteName = priceType;
		Price = priceValue;

		// Only "icon_USD" (a Gold price, as Is_Price and DoItemBuyPopupBtn read it) and "icon_Gold" (Cash) set
		// CurMoney; any other price type leaves it unchanged.
		if(priceType == "icon_USD")
		{
			CurMoney =  Server.UserData.Currency.Gold - Price;
			AfterMoeny.text = LobbyFunctions.GetNumberWithComma(Server.UserData.Currency.Gold - Price);
		}
		else if(priceType == "icon_Gold")
		{
			CurMoney =  Server.UserData.Currency.Cash - Price;
			AfterMoeny.text = LobbyFunctions.GetNumberWithComma(CurMoney);
		}
	}

	void OnPlusPress()
	{		
		// At the 1000000 cap nothing changes.
		if(Count >= 1000000)
			return;
		Count ++;
		Count = Mathf.Clamp(Count, 1, 1000000);

		if(Count > 1)
		{
			// Example: Gold 500, Price 50 with "icon_USD". Setting shows 450, plus makes Count 2
			// and shows 400, and minus returns to 1 and 450.
			CurMoney -= Price;
			ItemBuyCount.text = Count.ToString();

			AfterMoeny.text = LobbyFunctions.GetNumberWithComma(CurMoney);
		}


	}
	
	void OnMinusPress()
	{
		if(Count > 1)
		{
			Count --;
			Count = Mathf.Clamp(Count, 1, 1000000);

			CurMoney += Price;
			ItemBuyCount.text = Count.ToString();
		
			AfterMoeny.text = LobbyFunctions.GetNumberWithComma(CurMoney);
		}
	}
	
	public void OnYesButton()
	{
		LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190122], false);
		ServerExtern.ServerBuyItem(StoreID, Count, LobbyServer.ResultBuyItem);

		// Both recognised sprites save the same cash and gold pair; any other sprite saves
		// nothing.
		if(MoneyType.spriteName == "icon_Gold")
		{
			MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
			MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
		}
		else if(MoneyType.spriteName == "icon_USD")
		{
			MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
			MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
		}
	}
}
