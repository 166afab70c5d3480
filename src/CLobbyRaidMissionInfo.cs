/*
 * Fills a raid mission panel for the selected stage. Awake finds the reward container and calls
 * MissionSetting, which picks a map sprite from the stage's MapID, sets the mission text and
 * passes the stage's RewardID to Reward. The check mark is then set from
 * MasterData.EveryPlayEnable. Reward only chooses and shows a layout; no amounts are written here.
 */
using UnityEngine;

public class CLobbyRaidMissionInfo : MonoBehaviour {

	GameObject RewardBase;
	GameObject MissionLabel;
	
	private static CLobbyRaidMissionInfo instance = null;
	
	public static CLobbyRaidMissionInfo Instance
	{
		get
		{
			// The panel is found in the scene on first access and cached; while none exists this
			// stays null and the search repeats on the next access.
			if( instance == null )
			{
				instance = GameObject.FindObjectOfType(typeof(CLobbyRaidMissionInfo)) as CLobbyRaidMissionInfo;
			}
			return instance;
		}
	}
	
	
	void Awake()
	{
		RewardBase = LobbyFunctions.FindChildObject( gameObject, "rewardBase" );

		MissionSetting();
		DoEveryPlay();
	}
	
	void DoEveryPlay()
	{
		// Makes the checked mark under Check follow MasterData.EveryPlayEnable.
		transform.Find( "Check/checked" ).gameObject.SetActive( MasterData.EveryPlayEnable );
	}
	
	//보상정보
	void Reward( int id )  
	{
		//미션 보상 정보
		int MasterCount = Server.DataTable.Reward.Length;
		int Count = 0;
		
		LobbyFunctions.FindChildObject(RewardBase, "Reward1").SetActive(false);
		LobbyFunctions.FindChildObject(RewardBase, "Reward2").SetActive(false);

		
		// Finds the first reward row whose RewardID equals id and counts its leading non-zero
		// ItemIDs, stopping at the first zero; this count has no cap.
		for( int rewardRow = 0 ; rewardRow < MasterCount ; rewardRow++ )
		{
			if(Server.DataTable.Reward[rewardRow].RewardID == id)
			{
				int datalength = Server.DataTable.Reward[rewardRow].Reward.Length;
				for( int i = 0 ; i < datalength ; i++ )
				{
					if( Server.DataTable.Reward[rewardRow].Reward[i].ItemID != 0 )
					{
						Count++;
					}
					else
						break;
				}
				break;
			}
		}
		
		
		// A count of 1 or 2 replaces RewardBase with that layout child, so from then on the field
		// points at the layout, not the container. With any other count the container itself is
		// activated.
		switch( Count )
		{
		case 1:
			RewardBase = LobbyFunctions.FindChildObject(RewardBase, "Reward1");
			break;
		case 2:
			RewardBase = LobbyFunctions.FindChildObject(RewardBase, "Reward2");
			break;
		}
		
		RewardBase.SetActive(true);
	}
	
	string GetMissionText(int id)
	{
		int count = Server.DataTable.MissionType.Length;
		int stringID = 0;
		
		for(int i = 0; i < count; i++)
		{
			if(Server.DataTable.MissionType[i].MissionTypeID == id)
			{
				stringID = Server.DataTable.MissionType[i].MissionInfoStringID;
				break;
			}
		}
		
		return StringData.instace.GetCStringTableList().StringID[stringID];
	}
	
	public void MissionSetting()
	{
		int map_id = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MapID;
		int mission_type = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MissionTypeID;
		
		string map_icon_string = string.Empty;
		
		// Map IDs share sprites in groups: 800000 to 800002 give InGame_Map1, and 800011 gives
		// InGame_Map2.
		switch(map_id)
		{
		case 800000:
			map_icon_string = "InGame_Map1";
			break;
		case 800001:
			map_icon_string = "InGame_Map1";
			break;
		case 800002:
			map_icon_string = "InGame_Map1";
			break;
		case 800010:
			map_icon_string = "InGame_Map2";
			break;
		case 800011:
			map_icon_string = "InGame_Map2";
			break;
		case 800012:
			map_icon_string = "InGame_Map2";
			break;
		case 800020:
			map_icon_string = "InGame_Map3";
			break;
		case 800021:
			map_icon_string = "InGame_Map3";
			break;
		case 800022:
			map_icon_string = "InGame_Map3";
			break;
		case 800030:
			map_icon_string = "InGame_Map4";
			break;
		case 800031:
			map_icon_string = "InGame_Map4";
			break;
		case 800032:
			map_icon_string = "InGame_Map4";
			break;
		case 800040:
			map_icon_string = "InGame_Map5";
			break;
		case 800041:
			map_icon_string = "InGame_Map5";
			break;
		case 800042:
			map_icon_string = "InGame_Map5";
			break;
		case 800050:
			map_icon_string = "InGame_Map7";
			break;
		case 800060:
			map_icon_string = "InGame_Map8";
			break;
		case 800061:
			map_icon_string = "InGame_Map8";
			break;
		case 800062:
			map_icon_string = "InGame_Map8";
			break;
		case 800070:
			map_icon_string = "InGame_Map9";
			break;
		}
		
		LobbyFunctions.ChangeUISprite(this.gameObject, "mission", map_icon_string);
		
		LobbyFunctions.ChangeUILabel(this.gameObject, "MissionText", GetMissionText(mission_type));

		// The reward is matched by RewardID against each row of the reward table, not by position.
		Reward(Server.DataTable.Stage[MasterData.LobbySelectStageNum].RewardID);
	}
	
}
