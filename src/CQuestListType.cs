using UnityEngine;

// 퀘스트 종류 이미지: the quest slot's type picture.
public class CQuestListType : MonoBehaviour
{
	// Sprites are named by their image id.
	public void SetType(ref ServerTableDayQuest quest)
	{
		LobbyFunctions.SelfChangeUISprite(gameObject, quest.QuestImageID.ToString());
	}
}
