/*
 * Drives a purchase confirmation popup that callers fill through SetInfo, SetItemType, SetQuantity
 * and SetPriceValue. The yes button then bumps a purchase counter and sends a buy request for the
 * stored ItemID, while the cancel button destroys the popup. SetInfo reads the user's balances and
 * item stock from Server.UserData and hands a current snapshot and a projected snapshot to the two
 * CBuyPopupMini children. SetItemType must run before OnYesBtn, because it is the only method here
 * that sets ItemID. The popup itself never changes currency or item counts; the reply goes to
 * LobbyServer.ResultBuyItem.
 */
using UnityEngine;

public class CBuyPopup : MonoBehaviour {
	
	//current popup info
    public GameObject    ItemType;
    public GameObject    PriceType;
    public GameObject    PriceValue;
    public GameObject    Quantity;

    /// <summary>
    /// Written only by SetItemType and read by OnYesBtn; it stays 0 until SetItemType runs, so in
    /// that case no switch case matches and 0 is sent as the ID.
    /// </summary>
    private int          ItemID;
    private int          ItemCount;
	
	/// <summary>
	/// Before shows the user's current count and balance, and After shows them as they would be
	/// after the purchase; only SetInfo fills both.
	/// </summary>
	public CBuyPopupMini Before;
	public CBuyPopupMini After;
	
	//singleton
    private static CBuyPopup instance = null;
    /// <summary>
    /// The first access finds the popup with FindObjectOfType and caches it, and it returns null
    /// when none exists. After OnCancelBtn destroys the popup, Unity's overloaded null check makes
    /// the cached reference compare equal to null, so the next access searches the scene again.
    /// </summary>
    public static CBuyPopup Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CBuyPopup)) as CBuyPopup;
            }
            return instance;
        }
    }
	
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	//call when "cancel" button clicked
	public void OnCancelBtn()
	{
		// Destroys the whole popup object, not just this component, and sends nothing to the
		// server.
		DestroyObject(gameObject);
	}
	
    /// <summary>
    /// Scans the store table linearly and returns the StoreSaleValue of the first row whose StoreID
    /// equals id. It returns 0 when no row matches, so a 0 result cannot tell a free entry from a
    /// missing one.
    /// </summary>
    protected int GetValue(int id)
    {
        int Max = Server.DataTable.Store.Length;
        int Key = 0;
		
        for (int i = 0; i < Max; i++)
        {
            Key = Server.DataTable.Store[i].StoreID;
            if (Key == id)
            {
                return Server.DataTable.Store[i].StoreSaleValue;
            }
        }

        return 0;
    }
	
	//call when "yes" button clicked
	public void OnYesBtn()
	{
        // IDs 500100 to 500104 raise UserBuyBombCount and 500105 to 500109 raise
        // UserBuyEmergencyCount locally, before the server answers. Any other ID changes neither
        // counter but is still sent below.
        switch (ItemID)
        {
		case 500100:
			Server.UserData.AccumulateUser.UserBuyBombCount++;
			break;
		case 500101:
			Server.UserData.AccumulateUser.UserBuyBombCount++;
			break;
		case 500102:
			Server.UserData.AccumulateUser.UserBuyBombCount++;
			break;
		case 500103:
			Server.UserData.AccumulateUser.UserBuyBombCount++;
			break;
		case 500104:
			Server.UserData.AccumulateUser.UserBuyBombCount++;
			break;
		case 500105:
			Server.UserData.AccumulateUser.UserBuyEmergencyCount++;
			break;
		case 500106:
			Server.UserData.AccumulateUser.UserBuyEmergencyCount++;
			break;
		case 500107:
			Server.UserData.AccumulateUser.UserBuyEmergencyCount++;
			break;
		case 500108:
			Server.UserData.AccumulateUser.UserBuyEmergencyCount++;
			break;
		case 500109:
			Server.UserData.AccumulateUser.UserBuyEmergencyCount++;
			break;
        }
		
		// Puts the lobby into its waiting state before the request goes out; this method does not
		// close the popup.
		LobbyManager.Instance.WaitFor( true, "CExChangeGameMoney", false );
        // Always requests a quantity of 1 for ItemID.
        ServerExtern.ServerBuyItem(ItemID, 1, LobbyServer.ResultBuyItem);
	}
	
	/// <summary>
	/// Price type 2 reads Gold and type 3 reads Cash, and PriceValue is subtracted to get the after
	/// balance; type 1 or any other value leaves both figures at 0. Nothing checks affordability,
	/// so Gold 100 with PriceValue 150 shows an after balance of -50.
	/// </summary>
	public void SetInfo(ref CLobbyBuyWindowBase buyWindow)
    {
        int priceInfo = 0;
        int newPriceInfo = 0;
        switch (buyWindow.PriceType)
        {
            case 1:
                break;
            case 2:
                priceInfo = Server.UserData.Currency.Gold;
                newPriceInfo = Server.UserData.Currency.Gold - buyWindow.PriceValue;
                break;
            case 3:
                priceInfo = Server.UserData.Currency.Cash;
                newPriceInfo = Server.UserData.Currency.Cash - buyWindow.PriceValue;
                break;
        }

        // Finds the user's stock of buyWindow.ItemID. On a match, the after count is owned plus
        // TreatmentValue (3 owned plus 5 gives 8). With no match or an empty list, the owned count
        // stays 0 and the after count is just TreatmentValue.
        int UserItemMax = Server.UserData.ItemList.Length;
        int UserItemCount = 0;
        int AfterItemCount = buyWindow.TreatmentValue;

        for (int i = 0; i < UserItemMax; i++)
        {
            if (Server.UserData.ItemList[i].ItemID == buyWindow.ItemID)
            {
                UserItemCount = Server.UserData.ItemList[i].Count;
                AfterItemCount = UserItemCount + buyWindow.TreatmentValue;
                break;
            }
            else
            {
				AfterItemCount = buyWindow.TreatmentValue;
			}
        }

		// Both panels take their icon from StoreID, not ItemID, because CBuyPopupMini.Setting keys
		// its sprite table on store IDs.
		Before.Setting(buyWindow.StoreID, UserItemCount, buyWindow.PriceType, priceInfo);
		After.Setting(buyWindow.StoreID, AfterItemCount, buyWindow.PriceType, newPriceInfo);
    }

    /// <summary>
    /// Stores id for OnYesBtn, then picks the icon sprite: 500100 to 500104 share one sprite,
    /// 500105 to 500109 share another, and each other listed ID has its own. An unlisted ID still
    /// sets ItemID but leaves the previous sprite in place.
    /// </summary>
    public void SetItemType(int id)
    {
        ItemID = id;
        switch (id)
        {
            case 500100:
                ItemType.GetComponent<UISprite>().spriteName = "700003";
                break;
            case 500101:
                ItemType.GetComponent<UISprite>().spriteName = "700003";
                break;
            case 500102:
                ItemType.GetComponent<UISprite>().spriteName = "700003";
                break;
            case 500103:
                ItemType.GetComponent<UISprite>().spriteName = "700003";
                break;
            case 500104:
                ItemType.GetComponent<UISprite>().spriteName = "700003";
                break;
            case 500105:
                ItemType.GetComponent<UISprite>().spriteName = "700004";
                break;
            case 500106:
                ItemType.GetComponent<UISprite>().spriteName = "700004";
                break;
            case 500107:
                ItemType.GetComponent<UISprite>().spriteName = "700004";
                break;
            case 500108:
                ItemType.GetComponent<UISprite>().spriteName = "700004";
                break;
            case 500109:
                ItemType.GetComponent<UISprite>().spriteName = "700004";
                break;
            case 500110:
                ItemType.GetComponent<UISprite>().spriteName = "700005";
                break;
            case 500111:
                ItemType.GetComponent<UISprite>().spriteName = "700006";
                break;
            case 500112:
                ItemType.GetComponent<UISprite>().spriteName = "700007";
                break;
            case 500113:
                ItemType.GetComponent<UISprite>().spriteName = "700008";
                break;
            case 500114:
                ItemType.GetComponent<UISprite>().spriteName = "700009";
                break;
            case 500115:
                ItemType.GetComponent<UISprite>().spriteName = "700010";
                break;
            case 500116:
                ItemType.GetComponent<UISprite>().spriteName = "700029";
                break;
            case 500117:
                ItemType.GetComponent<UISprite>().spriteName = "700030";
                break;
            case 500118:
                ItemType.GetComponent<UISprite>().spriteName = "700031";
                break;
            case 500900:
                ItemType.GetComponent<UISprite>().spriteName = "700011";
                break;
            case 500901:
                ItemType.GetComponent<UISprite>().spriteName = "700012";
                break;
            case 500902:
                ItemType.GetComponent<UISprite>().spriteName = "700013";
                break;
            case 500903:
                ItemType.GetComponent<UISprite>().spriteName = "700014";
                break;
            case 500904:
                ItemType.GetComponent<UISprite>().spriteName = "700015";
                break;
            case 500905:
                ItemType.GetComponent<UISprite>().spriteName = "700016";
                break;
            case 500906:
                ItemType.GetComponent<UISprite>().spriteName = "700017";
                break;
            case 500907:
                ItemType.GetComponent<UISprite>().spriteName = "700018";
                break;
            case 500908:
                ItemType.GetComponent<UISprite>().spriteName = "700019";
                break;
            case 500909:
                ItemType.GetComponent<UISprite>().spriteName = "700020";
                break;
            case 500910:
                ItemType.GetComponent<UISprite>().spriteName = "700021";
                break;
            case 500911:
                ItemType.GetComponent<UISprite>().spriteName = "700022";
                break;
        }
    }

    public void SetQuantity(int value)
    {
        ItemCount = value;
        // Keeps the raw count in ItemCount and shows the text from
        // LobbyFunctions.GetNumberWithComma.
        Quantity.GetComponent<UILabel>().text = LobbyFunctions.GetNumberWithComma(value);
    }

    public void SetPriceValue(int value)
    {
        // Only updates the label; unlike SetQuantity, it keeps no copy of the value.
        PriceValue.GetComponent<UILabel>().text = LobbyFunctions.GetNumberWithComma(value);
    }
}
