/*
 * Shows the mission reward and EXP for the selected stage. Reward finds the reward row whose
 * RewardID matches the stage's RewardID. It then reads failure values when MissionIndex is 0 and
 * success values when it is 1.
 */
using UnityEngine;

public class CInUI_Result_Reward : MonoBehaviour
{
	public GameObject RewardBase;
	public GameObject ExpBase;

	private ServerTableReward.Data[] RewardData;

	// Use this for initialization
	void Start ()
	{
		RewardBase.transform.FindChild("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Mission;
		ExpBase.transform.FindChild("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Exp;

		Reward();
	}

	private void Reward()
	{
		int rewardid = Server.DataTable.Stage[MasterData.LobbySelectStageNum].RewardID;
		int max = Server.DataTable.Reward.Length;

		// Linear scan that stops at the first matching RewardID; if none matches, RewardData stays
		// null.
		for (int i = 0; i < max; i++)
		{
			if (Server.DataTable.Reward[i].RewardID == rewardid)
			{
				//ミッションリワード
				RewardData = Server.DataTable.Reward[i].Reward;

				//経験値判別
				if (MasterData.MissionIndex == 0)
				{
					// EXP is shown with a leading "+"; a MissionIndex other than 0 or 1 leaves
					// this text untouched.
					ExpBase.transform.FindChild("text").GetComponent<TextMesh>().text = "+" + Server.DataTable.Reward[i].FailureEXP.ToString();
				}
				else if (MasterData.MissionIndex == 1)
				{
					ExpBase.transform.FindChild("text").GetComponent<TextMesh>().text = "+" + Server.DataTable.Reward[i].SuccessEXP.ToString();
				}

				break;
			}
		}

		if (MasterData.MissionIndex == 0)
		{
			for (int i = 0; i < RewardData.Length; i++)
			{
				// The failure branch writes only the first 700000 entry to moneybase. The success
				// branch below checks every entry, sending 700000 to moneybase and 700001 to
				// goldbase, which it activates first.
				if (RewardData[i].ItemID == 700000)
				{
					RewardBase.transform.FindChild("moneybase/text").GetComponent<TextMesh>().text = RewardData[i].FailureValue.ToString();
					break;
				}
			}
		}
		else if (MasterData.MissionIndex == 1)
		{
			for (int i = 0; i < RewardData.Length; i++)
			{
				switch (RewardData[i].ItemID)
				{
				case 700000:
					RewardBase.transform.Find("moneybase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString();
					break;
				case 700001:
					RewardBase.transform.Find("goldbase/text").gameObject.SetActive(true);
					RewardBase.transform.Find("goldbase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString();
					break;
				}
			}
		}
	}
}
