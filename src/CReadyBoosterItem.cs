/*
 * Drives one booster slot on the ready screen. Awake binds the slot's quantity label and use mark,
 * then loads the owned count of the item that its object name maps to. A click opens the shop when
 * none is owned. Otherwise it toggles use, which updates the shown count and the UseBoosterItem
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CReadyBoosterItem : CReadyWindowBase
{
	static Dictionary <string, int>qx;

	void Awake()
	{
		this.ItemValueLabel = transform.FindChild("Quantity").GetComponent<UILabel>();
		UseSprite = transform.FindChild("use").GetComponent<UISprite>();
		UseSprite.enabled = false;
		this.UseItemEnable = false;
		
		// Object names "1" to "9" select the item ID; any other name skips Is_ItemValue.
		switch(this.gameObject.name)
		{
		case "1":
			Is_ItemValue(700005);
			break;
		case "2":
			Is_ItemValue(700006);
			break;
		case "3":
			Is_ItemValue(700007);
			break;
		case "4":
			Is_ItemValue(700008);
			break;
		case "5":
			Is_ItemValue(700009);
			break;
		case "6":
			Is_ItemValue(700010);
			break;
		case "7":
			Is_ItemValue(700029);
			break;	
		case "8":
			Is_ItemValue(700030);
			break;
		case "9":
			Is_ItemValue(700031);
			break;
		}

	}

	public void OnItemUseChecked(GameObject target)
	{
		if(ItemValue == 0)
		{
			LobbyManager.Instance.GotoShop("Shop", target.name);
			return;
		}
		SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyButton1,true,false);
		this.UseItemEnable = !this.UseItemEnable;
		UseSprite.enabled = this.UseItemEnable;

		if(UseItemEnable)
		{
			// Shows the count left after use, so 3 owned shows 2, and bounces the mark in from
			// zero scale over 0.25 s.
			ItemValueLabel.text = (ItemValue - 1).ToString();
			UseSprite.transform.localScale = Vector3.zero;
			TweenScale tween = TweenScale.Begin(UseSprite.gameObject, 0.25f, Vector3.zero);
			tween.from = Vector3.zero;
			tween.to = new Vector3(1.0f, 1.0f, 1.0f);
			tween.method = UITweener.Method.BounceIn;

			// 부스터 사용 리스트에 넣기
			MasterData.FromToUserDataInfo.UseBoosterItem.Add(this.ItemID);
		}
		else
		{
			ItemValueLabel.text = ItemValue.ToString();
			MasterData.FromToUserDataInfo.UseBoosterItem.Remove(this.ItemID);
		}
	}
}
