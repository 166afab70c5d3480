using UnityEngine;

// 퀘스트 보상 아이템 이미지: the quest slot's reward, the first item of the reward row.
public class CQuestReward : MonoBehaviour
{
	// The item's sprite (named by item id, as in the buy popups) and its amount on success.
	public void SetValue(ref ServerTableReward reward)
	{
		LobbyFunctions.SelfChangeUISprite(gameObject, reward.Reward[0].ItemID.ToString());
		LobbyFunctions.ChangeUILabel(gameObject, "Amount", reward.Reward[0].SuccessValue.ToString());
	}
}
