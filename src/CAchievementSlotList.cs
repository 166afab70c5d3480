using UnityEngine;

// 업적 리스트: the achievement list; its slots are named by AchievementID.
public class CAchievementSlotList : MonoBehaviour
{
	// 보상 받기: a slot's reward button claims its achievement (the slot's name); ResultReward finds the slot again
	// through AchievementIDSave.
	public void GetReward(GameObject slot)
	{
		MasterData.FromToUserDataInfo.AchievementIDSave = int.Parse(slot.name);
		ServerExtern.ServerAchievementClear(MasterData.FromToUserDataInfo.AchievementIDSave, LobbyServer.ResultReward);
	}

	// 보상을 받은 업적 슬롯 초기화: once the server's list no longer holds the achievement (its reward
	// was taken), the slot's reward button shows again the text every slot starts with.
	public void ResetSlot(int id)
	{
		int Size = Server.UserData.Achievement.Length;
		for (int i = 0; i < Size; ++i)
		{
			if (Server.UserData.Achievement[i] == id)
				return;
		}

		GameObject slot = LobbyFunctions.FindChildObject(gameObject, id.ToString());
		LobbyFunctions.ChangeUILabel(slot, "GetRewardButton", StringData.instace.GetCStringTableList().StringID[190102]);
	}
}
