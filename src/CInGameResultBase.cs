/*
 * Base component for in-game result screens. Awake caches the Info, GetMoney and Button children,
 * then runs Reward. Reward reads the reward row at the selected stage's index and sets
 * RewardMoney, plus RewardGold in one case, from the mission outcome in MasterData.MissionIndex.
 * The UI entry points are empty virtual methods.
 */
using UnityEngine;

public class CInGameResultBase : MonoBehaviour {

	protected GameObject InfoBase;
	protected GameObject GetMoney;
	protected GameObject Button;

	protected ServerTableReward.Data[] RewardData;

	protected int TotalMoney;
	protected int RewardMoney;
	protected int RewardGold;
	protected int MissionRewardCount = 0;

	protected virtual void Awake()
	{
		InfoBase = transform.FindChild("Info").gameObject;
		GetMoney = transform.FindChild("GetMoney").gameObject;
		Button = transform.FindChild("Button").gameObject;
		Reward ();
	}

	public virtual void OnFinished()
	{

	}

	public virtual void Ui_GamePlayConnection()
	{	
		
	}
	public virtual void Ui_GameReGame ()
	{

	}

	

	public virtual void Ui_Lobby ()
	{
	
	}

	protected virtual void Reward ()
	{
		
		GameObject Item = null;
		// MissionRewardCount counts the leading entries whose ItemID is nonzero and stops at the
		// first zero. For ItemIDs 700000, 700001, 0, 5 it counts 2. Reward runs once from Awake,
		// so the field is counted from its initial 0.
		int maxCount = Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward.Length; 

		int count = 0;
		for(count = 0; count < maxCount; count ++)
		{
			if(Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward[count].ItemID != 0)
			{
				MissionRewardCount ++;
			}
			else
				break;
		}

		// A failure takes the first entry's FailureValue. A success takes values by the count
		// above. A count of 0 or above 2 leaves both rewards at 0, and RewardGold is set only when
		// the count is exactly 2.
		if(MasterData.MissionIndex == 0)
		{
			RewardMoney = Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward[0].FailureValue;				
		}
		else if(MasterData.MissionIndex == 1)
		{		
			switch(MissionRewardCount)
			{
			//일반
			case 1:
				{
					RewardMoney = Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward[0].SuccessValue;		
				}
				break;
			//돈 + 골드
			case 2:
				{
					RewardMoney = Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward[0].SuccessValue;		
					RewardGold = Server.DataTable.Reward [MasterData.LobbySelectStageNum].Reward[1].SuccessValue;	
				}
				break;
			}
		}
	}
}
