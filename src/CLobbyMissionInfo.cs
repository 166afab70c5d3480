/*
 * Fills a lobby mission panel for the stage in MasterData.LobbySelectStageNum from the server data
 * tables. Awake finds the reward container, and MissionSetting sets the map sprite and mission
 * text. MissionSetting then calls Reward, which shows one of two reward layouts and fills their
 * amounts and the stamina label. Start runs later, keeps the title labels' existing text as base
 * names and appends the world view's icon values to them. The static Instance property finds the
 * panel in the scene on first use.
 */
using UnityEngine;

public class CLobbyMissionInfo : CLobbyMissionWindowBase
{
	
	GameObject RewardBase;
	GameObject MissionLabel;


	UILabel CampaignTitleName;
	UILabel MissionTitleName;

	string CampaignName;
	string MissionName;

	private static CLobbyMissionInfo instance = null;
	
	public static CLobbyMissionInfo Instance
	{
		get
		{
			// The panel is looked up on first access and cached; while none exists this stays
			// null, so the scene is searched again on the next access.
			if( instance == null )
			{
				instance = GameObject.FindObjectOfType(typeof(CLobbyMissionInfo)) as CLobbyMissionInfo;
			}
			return instance;
		}
	}
	
	
	void Awake()
	{
		RewardBase = LobbyFunctions.FindChildObject( gameObject, "rewardBase" );

		// RewardBase must be assigned first because MissionSetting reaches Reward, which searches
		// under it.
		MissionSetting();
		DoEveryPlay();
	}

	void Start()
	{
		CampaignTitleName = LobbyFunctions.FindChildObject(this.gameObject, "CampaignTitleName").GetComponent<UILabel>();
		MissionTitleName = LobbyFunctions.FindChildObject(this.gameObject, "MissionTitleName").GetComponent<UILabel>();

		// The labels' starting text is kept once, so SetTextName can be called again without
		// adding a second suffix.
		CampaignName = CampaignTitleName.text;
		MissionName = MissionTitleName.text;

		SetTextName();
	}

	public void SetTextName()
	{
		// A base name "Campaign" and a BigIconValue of 2 give "Campaign-2".
		CampaignTitleName.text = CampaignName + "-" + CLobbyWorldView.Instance.BigIconValue;
		MissionTitleName.text = MissionName + "-" + CLobbyWorldView.Instance.SmallIconValue;
	}

	//보상정보
	void Reward( int id )
	{
		GameObject obj = null;
		//미션 보상 정보
		int Count = 0;

		LobbyFunctions.FindChildObject(RewardBase, "Reward1").SetActive(false);
		LobbyFunctions.FindChildObject(RewardBase, "Reward2").SetActive(false);

		// Reward rows are read at the index of the selected stage number.
		int datalength = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward.Length;
		// Counts leading rewards until the first ItemID of 0, at most the two the layouts show;
		// later entries are ignored even if non-zero.
		for( int i = 0 ; i < datalength && Count < 2 ; i++ )
		{
			if( Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[i].ItemID != 0 )
			{
				Count++;
			}
			else
				break;
		}

		// Counts of 1 or 2 pick a layout; with no reward both stay hidden.
		switch( Count )
		{
		case 1:
			obj = LobbyFunctions.FindChildObject(RewardBase, "Reward1");
			break;
		case 2:
			obj = LobbyFunctions.FindChildObject(RewardBase, "Reward2");
			break;
		}
		
		if( obj != null )
		{
			obj.SetActive(true);
			SetReward(ref obj, ref Count);
		}
		SetStamina(ref RewardBase);
	}

	/// <summary>
	/// For one reward, the single success and fail amounts come from entry 0. For two, success
	/// slots "1" and "2" get entries 1 and 0 in that order, while the fail amount still comes from
	/// entry 0. Any other count writes nothing.
	/// </summary>
	void SetReward(ref GameObject target, ref int count)
	{
		if(count == 1)
		{
			int success = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[0].SuccessValue;
			int fail = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[0].FailureValue;
			
			GameObject success_reward = LobbyFunctions.FindChildObject(target, "success");
			GameObject fail_reward = LobbyFunctions.FindChildObject(target, "fail");

			LobbyFunctions.FindChildObject(success_reward, "Amount").GetComponent<UILabel>().text = success.ToString();
			LobbyFunctions.FindChildObject(fail_reward, "Amount").GetComponent<UILabel>().text = fail.ToString();
		}
		else if(count == 2)
		{
			int success1 = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[1].SuccessValue;
			int success2 = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[0].SuccessValue;
			
			GameObject success_reward = LobbyFunctions.FindChildObject(target, "success");
			GameObject s_reward1 = LobbyFunctions.FindChildObject(success_reward, "1");
			GameObject s_reward2 = LobbyFunctions.FindChildObject(success_reward, "2");
			
			LobbyFunctions.FindChildObject(s_reward1, "Amount").GetComponent<UILabel>().text = success1.ToString();
			LobbyFunctions.FindChildObject(s_reward2, "Amount").GetComponent<UILabel>().text = success2.ToString();
			
			int fail = Server.DataTable.Reward[MasterData.LobbySelectStageNum].Reward[0].FailureValue;
			GameObject fail_reward = LobbyFunctions.FindChildObject(target, "fail");
			
			LobbyFunctions.FindChildObject(fail_reward, "Amount").GetComponent<UILabel>().text = fail.ToString();
		}
	}

	void SetStamina(ref GameObject target)
	{
		GameObject obj = LobbyFunctions.FindChildObject(target, "Stanmina");
		// Shows the stage's MissionDayValue, a space and a string-table entry; a value of 5
		// becomes "5 " followed by that text.
		string value = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MissionDayValue.ToString();
		value = value + " " + StringData.instace.GetCStringTableList().StringID[190169]; 
		LobbyFunctions.FindChildObject(obj, "Amount").GetComponent<UILabel>().text = value;
	}

	/// <summary>
	/// Returns the info string of the first mission type row whose MissionTypeID matches id.
	/// </summary>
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

	void DoEveryPlay()
	{
		// Shows the checked mark under Check only when MasterData.EveryPlayEnable is true.
		transform.Find( "Check/checked" ).gameObject.SetActive( MasterData.EveryPlayEnable );
	}

	public void MissionSetting()
	{
		int mission_type = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MissionTypeID;
		int reward_type = Server.DataTable.Stage[MasterData.LobbySelectStageNum].RewardID;

		int info_id = Server.DataTable.Stage[MasterData.LobbySelectStageNum].StageInfoID;
		string map_icon_string = string.Empty;

		// A StageInfoID of 3 gives the sprite "InGame_Map3" on the "mission" child.
		map_icon_string = "InGame_Map" + info_id;
		
		LobbyFunctions.ChangeUISprite(this.gameObject, "mission", map_icon_string);

		LobbyFunctions.ChangeUILabel(this.gameObject, "MissionText", GetMissionText(mission_type));

		Reward(reward_type);
	}

}
