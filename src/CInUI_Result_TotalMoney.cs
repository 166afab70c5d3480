/*
 * Computes and shows the result's total money: headshots times 10 plus the stage's reward money,
 * with any reward gold shown separately. It uses the same RewardID lookup and the same
 * MissionIndex 0/1 split into failure and success values as CInUI_Result_Reward.
 */
using UnityEngine;

public class CInUI_Result_TotalMoney : MonoBehaviour
{
	public GameObject MoneyBase;
	public GameObject GoldBase;

	private ServerTableReward.Data[] RewardData;

	private int TotalMoney = 0;

	// Use this for initialization
	void Start ()
	{
		int HeadScore = MasterData.ZombieHeadShotSave * 10;
		// Example: 5 headshots give 50, and with a success money value of 300 the shown total is
		// 350.
		TotalMoney += HeadScore;

		Reward();
	}

	//リワード
	private void Reward()
	{
		int rewardid = Server.DataTable.Stage[MasterData.LobbySelectStageNum].RewardID;
		int max = Server.DataTable.Reward.Length;
		for (int i = 0; i < max; i++)
		{
			if (Server.DataTable.Reward[i].RewardID == rewardid)
			{
				//ミッションリワード
				RewardData = Server.DataTable.Reward[i].Reward;
				break;
			}
		}

		if (MasterData.MissionIndex == 0)
		{
			for (int i = 0; i < RewardData.Length; i++)
			{
				if (RewardData[i].ItemID == 700000)
				{
					// On failure, only the first matching entry is added, and the loop stops
					// there.
					TotalMoney += RewardData[i].FailureValue;
					MoneyBase.transform.Find("text").GetComponent<TextMesh>().text = TotalMoney.ToString();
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
					TotalMoney += RewardData[i].SuccessValue;
					MoneyBase.transform.Find("text").GetComponent<TextMesh>().text = TotalMoney.ToString();
					break;
				case 700001:
					// The gold row stays hidden unless the success reward includes 700001, and its
					// value is not added to TotalMoney.
					GoldBase.SetActive(true);
					GoldBase.transform.Find("text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString();
					break;
				}
			}
		}
	}
}
