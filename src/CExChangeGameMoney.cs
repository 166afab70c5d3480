/*
 * Drives the cash-to-gold exchange popup for store entry 500010, which is sold in whole packs.
 * Awake subscribes the two held buttons, reads the pack's cash Price and gold yield from the store
 * table, and starts at one pack. Plus and minus then step the shown totals one pack at a time.
 * OnYesButton sends the pack count to the server.
 */
using UnityEngine;

public class CExChangeGameMoney : MonoBehaviour 
{
	public CButtonPress PressButtonPlus;
	public CButtonPress PressButtonMinus;

	public UILabel BeforeMyCash;
	public UILabel BeforeMyGold;

	public UILabel AfterMyCash;
	public UILabel AfterMyGold;

	/// <summary>
	/// Despite the names, BeforeCash and BeforeGold hold the cash cost and gold yield of the chosen
	/// packs, not the user's balances. AfterCash and AfterGold hold the balances once the exchange
	/// is done.
	/// </summary>
	private int BeforeCash;
	private int BeforeGold;

	private int AfterCash;
	private int AfterGold;

	private int Price;
	private int PriceValue;

	// Use this for initialization
	void Awake () 
	{
		PressButtonPlus.onEventPressBtn += OnPlusPress;
		PressButtonMinus.onEventPressBtn += OnMinusPress;

		for(int i =0, c = Server.DataTable.Store.Length; i < c ; i++)
		{
			if(Server.DataTable.Store[i].StoreID == 500010)
			{
				Price = Server.DataTable.Store[i].Price;
				PriceValue = Server.DataTable.Store[i].StoreSaleValue;
				break;
			}
		}

		BeforeCash =  Price;
		BeforeGold = PriceValue;

		AfterCash = Server.UserData.Currency.Cash - Price;
		AfterGold = Server.UserData.Currency.Gold + PriceValue;

		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(Price);
		BeforeMyGold.text = LobbyFunctions.GetNumberWithComma(PriceValue);

		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);
		AfterMyGold.text = LobbyFunctions.GetNumberWithComma(AfterGold);
	}
	
	void OnPlusPress()
	{		
		// Plus is refused once the remaining cash cannot pay one more pack.
		if(AfterCash < Price)
			return;

		// Example: Price 10, yield 1000, cash 35. One pack shows 10/1000 with 25 cash left. Plus
		// gives 20/2000 and 15 left, and plus again gives 30/3000 and 5 left. A further plus is
		// refused because 5 < 10.
		BeforeCash += Price;
		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(BeforeCash);

		BeforeGold += PriceValue;
		BeforeMyGold.text = LobbyFunctions.GetNumberWithComma(BeforeGold);

		AfterCash -= Price;
		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);

		AfterGold += PriceValue;
		AfterMyGold.text = LobbyFunctions.GetNumberWithComma(AfterGold);
	}

	void OnMinusPress()
	{
		// BeforeCash equals Price at one pack, so minus never goes below one pack.
		if(BeforeCash <= Price)
			return;

		BeforeCash -= Price;
		BeforeMyCash.text = LobbyFunctions.GetNumberWithComma(BeforeCash);
		
		BeforeGold -= PriceValue;
		BeforeMyGold.text = LobbyFunctions.GetNumberWithComma(BeforeGold);
		
		AfterCash += Price;
		AfterMyCash.text = LobbyFunctions.GetNumberWithComma(AfterCash);
		
		AfterGold -= PriceValue;
		AfterMyGold.text = LobbyFunctions.GetNumberWithComma(AfterGold);
	}

	public void OnYesButton()
	{
		LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190157], false);
		// The balances before the exchange, which the top bar compares the reply's with (as CItemBuyPopup saves them).
		MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
		MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
		// Sends the number of packs, as the stamina exchange does.
		ServerExtern.ServerBuyItem(500010, BeforeCash / Price, LobbyServer.ResultBuyItem);
		// 골드 교환 미션 카운팅
		LobbyMissionManager.SetQuestCounting(350004, 0);
	}

}
