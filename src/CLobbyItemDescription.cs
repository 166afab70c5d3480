/*
 * Shows a pop-up description for a store item. Awake caches the list/Description object, its
 * TweenScale and its Label. Description activates that object, replays the scale tween from the
 * start, and sets the text chosen by the clicked object's name.
 */
using UnityEngine;

public class CLobbyItemDescription : MonoBehaviour
{
	GameObject ObjDescription;
	TweenScale TwScale;
	UILabel DescriptionText;

	void Awake()
	{
		ObjDescription = transform.FindChild("list").FindChild("Description").gameObject;
		TwScale = ObjDescription.GetComponent<TweenScale>();
		DescriptionText = ObjDescription.transform.FindChild("Label").GetComponent<UILabel>();
	}

	public void Description(GameObject target)
	{
		ObjDescription.SetActive(true);	
		// Resetting before PlayForward makes the scale animation run from its start on every call,
		// whether an earlier run had finished or was still playing.
		TwScale.ResetToBeginning();
		TwScale.PlayForward();

		// Names 500100 to 500104 share one text about a grenade, and 500105 to 500109 share one
		// about restoring health at once. 500111 has one about unlimited reloading, and 500110 and
		// 500112 to 500118 share one about an unlimited magazine. Any other name keeps the
		// previous text while the panel still opens.
		switch(target.name)
		{
		case "500100":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 수류탄을 사용하여 적을 한방에 보낼수 있습니다.";
			break;
		case "500101":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 수류탄을 사용하여 적을 한방에 보낼수 있습니다.";
			break;
		case "500102":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 수류탄을 사용하여 적을 한방에 보낼수 있습니다.";
			break;
		case "500103":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 수류탄을 사용하여 적을 한방에 보낼수 있습니다.";
			break;
		case "500104":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 수류탄을 사용하여 적을 한방에 보낼수 있습니다.";
			break;
		case "500105":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 체력을 즉시 해복";
			break;
		case "500106":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 체력을 즉시 해복";
			break;
		case "500107":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 체력을 즉시 해복";
			break;
		case "500108":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 체력을 즉시 해복";
			break;
		case "500109":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 체력을 즉시 해복";
			break;
		case "500110":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500111":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 재장전을 무한으로 사용";
			break;
		case "500112":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500113":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500114":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500115":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500116":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500117":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		case "500118":
			DescriptionText.text = "게임 내에 사용되는 1회성 소비 아이템 탄창을 무한으로 사용";
			break;
		}
	}


}
