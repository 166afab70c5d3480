/*
 * Drives the cash-to-stamina exchange popup for store entry 500011 in whole packs, in the same way
 * as the gold exchange. Awake subscribes the held plus and minus buttons, reads the pack's cash
 * Price and stamina yield, and starts at one pack. Each step changes the cost, the yield and the
 * after-exchange balances together. OnYesButton sends BuyCount to the server.
 */
using UnityEngine;

public class CExChangeGameStamina : MonoBehaviour 
{
	public CButtonPress PressButtonPlus;
	public CButtonPress PressButtonMinus;
	public UILabel BeforeMyCash;
	public UILabel BeforeMyStamina;
	public UILabel AfterMyCash;
	public UILabel AfterMyStamina;
	
	private int BeforeCash;
	private int BeforeStamina;
	
	private int AfterCash;
	private int AfterStamina;
	
	private int Price;
	private int PriceValue;
	/// <summary>
	/// BuyCount counts the chosen packs and is the quantity sent. It rises and falls together with
	/// BeforeCash, so BeforeCash is always BuyCount times Price.
	/// </summary>
	private int BuyCount;
	
	// Use this for initialization
	void Awake () 
	{
		BuyCount = 1;
		PressButtonPlus.onEventPressBtn += OnPlusPress;
		PressButtonMinus.onEventPressBtn += OnMinusPress;
		
		for(int i =0, c = Server.DataTable.Store.Length; i < c ; i++)
		{
			if(Server.DataTable.Store[i].StoreID == 500011)
			{
				Price = Server.DataTable.Store[i].Price;
				PriceValue = Server.DataTable.Store[i].StoreSaleValue;
				break;
			}
		}
		
		BeforeCash =  Price;
		BeforeStamina = PriceValue;
		
		AfterCash = Server.UserData.Currency.Cash - Price;
		// AfterCash starts at cash minus one pack. If that is already below Price, plus is refused
		// from the start.
		AfterStamina = Server.UserData.Stamina.Stamina + PriceValue;
		
		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(Price);
		BeforeMyStamina.text = LobbyFunctions.GetNumberWithComma(PriceValue);
		
		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);
		AfterMyStamina.text = LobbyFunctions.GetNumberWithComma(AfterStamina);
	}
	
	void OnPlusPress()
	{		
		// Plus is refused once the remaining cash cannot pay one more pack.
		if(AfterCash < Price)
			return;

		// Example: Price 5, yield 10, cash 12, stamina 3. The popup starts at 5/10 with 7 cash and
		// 13 stamina left. Plus makes BuyCount 2, showing 10/20 with 2 and 23 left. Another plus
		// is refused because 2 < 5.
		BuyCount ++;
		BeforeCash += Price;
		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(BeforeCash);
		
		BeforeStamina += PriceValue;
		BeforeMyStamina.text = LobbyFunctions.GetNumberWithComma(BeforeStamina);
		
		AfterCash -= Price;
		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);
		
		AfterStamina += PriceValue;
		AfterMyStamina.text = LobbyFunctions.GetNumberWithComma(AfterStamina);
	}
	
	void OnMinusPress()
	{
		// Minus is refused at one pack, so the request never carries zero.
		if(BuyCount == 1)
			return;

		BuyCount --;
		BeforeCash -= Price;
		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(BeforeCash);
		
		BeforeStamina -= PriceValue;
		BeforeMyStamina.text = LobbyFunctions.GetNumberWithComma(BeforeStamina);
		
		AfterCash += Price;
		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);
		
		AfterStamina -= PriceValue;
		AfterMyStamina.text = LobbyFunctions.GetNumberWithComma(AfterStamina);
	}
	
	public void OnYesButton()
	{
		LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190158], false);
		// The balances before the exchange, which the top bar compares the reply's with (as CItemBuyPopup saves them).
		MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
		MasterData.FromToUserDataInfo.LobbyUserStamina = Server.UserData.Stamina.Stamina;
		// Sends BuyCount, the number of packs.
		ServerExtern.ServerBuyItem(500011, BuyCount, LobbyServer.ResultBuyItem);
	}
	
}
