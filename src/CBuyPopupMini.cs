/*
 * Fills one side of the buy popup's before-and-after display, meaning two number labels and two
 * icons, in a single Setting call made from CBuyPopup.SetInfo. The currency icon follows the price
 * type, and the item icon follows the store ID. The store-ID-to-sprite table here duplicates the
 * one in CBuyPopup.SetItemType, so the two must be edited together whenever store IDs or sprites
 * change, or the popup header and its panels will show different icons for the same entry.
 */
using UnityEngine;

public class CBuyPopupMini : MonoBehaviour {
	/// <summary>
	/// Editor-wired children: PriceType and ItemType need a UISprite, and PriceValue and ItemValue
	/// need a UILabel. All four components are fetched again on every Setting call, with no null
	/// checks.
	/// </summary>
	public GameObject PriceType;
	public GameObject PriceValue;
	public GameObject ItemType;
	public GameObject ItemValue;
	
	/// <summary>
	/// storeID selects the icon sprite; priceType 1 clears the currency icon,
	/// while 2 and 3 pick the currency sprite; any other value leaves the sprite unchanged.
	/// </summary>
	public void Setting(int storeID, int itemValue, int priceType, int priceValue)
    {
		// Both numbers are written before either sprite switch runs, so the labels update even
		// when the price type or store ID matches no case. A negative balance passed in from
		// SetInfo is shown as it is.
		PriceValue.GetComponent<UILabel>().text = LobbyFunctions.GetNumberWithComma(priceValue);
        ItemValue.GetComponent<UILabel>().text = LobbyFunctions.GetNumberWithComma(itemValue);
		
        // The price type values come from CLobbyBuyWindowBase.PriceType through CBuyPopup.SetInfo,
        // where type 2 is paired with the Gold balance and type 3 with Cash.
        switch (priceType)
        {
            case 1:
                PriceType.GetComponent<UISprite>().spriteName = string.Empty;
                break;
			case 2:
				PriceType.GetComponent<UISprite>().spriteName = "ST-money-01";
				break;
			case 3:
				PriceType.GetComponent<UISprite>().spriteName = "ST-Gold-01";
				break;
        }
		
		// Store IDs 500100 to 500104 share one sprite and 500105 to 500109 share another, while
		// each remaining listed ID has its own. An unlisted ID keeps whatever sprite the panel
		// showed before, so a panel that is filled a second time can still show its earlier icon.
		switch (storeID)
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
}
