using UnityEngine;
using System.Collections.Generic;

// 일일 과제가 나타나 있는 리스트
public class CQuestSlotList : MonoBehaviour 
{
	// 슬롯 기준 베이스
	private GameObject SlotBase;
	
	// 일일 과제 갯수
	private int Len;
	
	// <슬롯번호, 슬롯 오브젝트> 형식으로 슬롯을 관리하는 Dictionary
	private Dictionary<int, GameObject> SlotList = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// Unused argument fallback is not relevant; the loop only searches DayQuest for the id and
	/// stops on the first match, touching no slot, so calling this has no visible effect.
	/// </summary>
	public void ResetSlot( int id ) 
	{
		// 보상 받을 이 아이템은 삭제해 달라는 명령이 오면 서버 목록을 검사하여 해당 슬롯을 초기화
		int Size = Server.UserData.DayQuest.Length;
		for( int i=0; i<Size; ++i ) 
		{
			if( Server.UserData.DayQuest[i] == id ) break ;
		}
	}
	
	void OnEnable()
	{

		// Stays null if no entry named "prefQuestSlot" exists, and Instantiate below would then
		// fail.
		GameObject QuestSlotObj = null;    
		for( int i=0; i<MasterData.UILobbyList.Length; ++i ) 
		{
			if( MasterData.UILobbyList[i].name == "prefQuestSlot" ) 
			{
				QuestSlotObj = MasterData.UILobbyList[i];
				break;
			}
		}
		
		// 슬롯 리스트가 없으면 SlotList 새로 만들기
		if( SlotList.Count == 0 ) 
		{
			// 일일 과제 갯수
			Len = Server.DataTable.DayQuest.Length;
			int questID = 0;
			
			// Slots are keyed by QuestID, so two table rows with the same QuestID make
			// SlotList.Add throw.
			for( int i=0; i<Len; i++ ) 
			{
				// i번째 과제 ID 가져오기
				questID = Server.DataTable.DayQuest[i].QuestID;
				
				// 슬롯 생성: 슬롯 오브젝트에 부여되는 이름은 QuestID
				SlotBase = Instantiate( QuestSlotObj );
				SlotBase.transform.parent = transform;
				// Slots stack downward 50 units apart from y=115: slot 0 at 115, slot 1 at 65,
				// slot 4 at -85.
				SlotBase.transform.localPosition = new Vector3(0f,115-(i * 50),0f);
				SlotBase.transform.localScale = new Vector3(1f, 1f, 1f);
				SlotBase.name = questID.ToString();
				
				// 슬롯 List에 추가, 슬롯 초기화
				SlotList.Add( questID, SlotBase );
				// SetValue looks the slot up by QuestID, so it must run after the Add above.
				SetValue( ref Server.DataTable.DayQuest[i] );
				// 보상 버튼: claims this slot's quest.
				GameObject slot = SlotBase;
				EventDelegate.Add( slot.GetComponentInChildren<UIButton>().onClick, () => GetReward(slot) );
			}
		}

		// 보상 받을 퀘스트가 있는지 확인하여 버튼 모양 세팅
		GetRewarded();
	}
	
	// 보상 받을 퀘스트가 있는지 확인하여 버튼 모양 세팅
	private void GetRewarded() 
	{
		UILabel uiLabel;
		int questID;
		// Fetched once outside the loop since every reward slot gets the same text.
		string rewardText = StringData.instace.GetCStringTableList().StringID[190156];
		// Each entry in the user's DayQuest must be a QuestID that has a slot; an unknown id
		// throws KeyNotFoundException.
		for( int i=0; i<Server.UserData.DayQuest.Length; ++i ) 
		{
			// 서버에서 가져오기
			questID = Server.UserData.DayQuest[i];
			
			// 핸들 가져와서 버튼 라벨 변경
			uiLabel = LobbyFunctions.FindChildObject( SlotList[questID], "GetRewardButton" ).GetComponent<UILabel>();
			uiLabel.text = rewardText;
		}
	}
	
	// 보상 받기: the slot's quest (its name) is claimed; ResultReward finds the slot again through AchievementIDSave.
	private void GetReward( GameObject slot )
	{
		MasterData.FromToUserDataInfo.AchievementIDSave = int.Parse( slot.name );
		ServerExtern.ServerDayQuestClear( MasterData.FromToUserDataInfo.AchievementIDSave, LobbyServer.ResultReward );
	}

	private void SetValue( ref ServerTableDayQuest quest ) 
	{
		// 보상 인덱스
		int rewardIndex = 0;
		// If no reward row matches, rewardIndex stays 0 and the first reward row is shown.
		for( int i=0; i<Server.DataTable.Reward.Length; ++i ) 
		{
			if( Server.DataTable.Reward[i].RewardID == quest.RewardID) {
				rewardIndex = i;
				break;
			}
		}
		
		// 퀘스트의 보상 버튼
		SlotList[quest.QuestID].transform.FindChild( "button/GetRewardButton" ).GetComponent<UILabel>().text 
			= StringData.instace.GetCStringTableList().StringID[190102];
			
		// 퀘스트 이름 텍스트
		SlotList[quest.QuestID].transform.FindChild( "questName" ).GetComponent<UILabel>().text 
			= StringData.instace.GetDayQuestString().QuestStringID[quest.QuestTatleStringID];
			
		// 퀘스트 종류 이미지
		SlotList[quest.QuestID].transform.FindChild( "questlistType" ).GetComponent<CQuestListType>().SetType(ref quest);
		
		// 퀘스트 보상 아이템 이미지
		SlotList[quest.QuestID].transform.FindChild( "reward" ).GetComponent<CQuestReward>().SetValue(ref Server.DataTable.Reward[rewardIndex]);
	}
	
}
