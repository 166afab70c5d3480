/*
 * Fills and animates the mission result panel. Start launches DoEnable, which first calls Score.
 * Score writes the kill, headshot, headshot-money, mission-reward and dropped-item rows into
 * ResultlistObject. DoEnable then sets the success or fail label, reveals the panels half a second
 * apart and starts DoResultMoney. TotalMoney gathers the headshot bonus and the money reward for
 * that final display. Every child path such as "1/moneybase/text" must exist, since Find returns
 * null and the following GetComponent call then throws.
 */
using UnityEngine;
using System.Collections;

public class CUIMissionResult : MonoBehaviour {
	/// <summary>
	/// This field and ResultlistObject differ only in letter case. This one is only activated in
	/// DoEnable, while ResultlistObject holds the rows that Score and Reward fill.
	/// </summary>
	public GameObject ResultListObject;
	public GameObject MissionObject;
	public GameObject ResultlistObject;
	public GameObject ResultMoney;
	public GameObject Continue;

	TextMesh TextKill;
	TextMesh TextHead;
	TextMesh TextGetMoney;
	TextMesh MissionText;

	TextMesh KillName;
	TextMesh HeadName;
	TextMesh GetMoneyName;
	TextMesh MissionName;
	TextMesh GetItemName;
	/// <summary>
	/// Set by Reward to the entries of the first table row whose RewardID matches the stage's
	/// RewardID.
	/// </summary>
	ServerTableReward.Data[] RewardData;
	/// <summary>
	/// Summed by Score and Reward before DoResultMoney shows it.
	/// </summary>
	int TotalMoney = 0;
	void Awake()
	{
	}


	void Score()
	{
		ResultlistObject.transform.Find ("4/text").GetComponent<TextMesh>().text = MasterData.ZombieKillSave.ToString();
		ResultlistObject.transform.Find ("4/name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().ZombieKill;

		ResultlistObject.transform.Find ("3/text").GetComponent<TextMesh>().text = MasterData.ZombieHeadShotSave.ToString(); 
		ResultlistObject.transform.Find ("3/name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().HeadShot;

		// Each headshot is worth 10, so 7 headshots add 70.
		int HeadShotPlusMoney = MasterData.ZombieHeadShotSave * 10;
		TotalMoney += HeadShotPlusMoney;
		ResultlistObject.transform.Find ("2/moneybase/text").GetComponent<TextMesh>().text = HeadShotPlusMoney.ToString(); 
		ResultlistObject.transform.Find ("2/name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().GetMoney;

		CUIFont.Set(ResultlistObject.transform.Find ("2/moneybase/text").GetComponent<TextMesh>(),
		            ResultlistObject.transform.Find ("2/moneybase/money").GetComponent<tk2dSprite>(),-6.5f);

		ResultlistObject.transform.Find ("1/name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Mission;

		Reward();
		ResultlistObject.transform.Find ("0/name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().GetItem;
		// Enables the sprite child "0/0", "0/1", … for each dropped item, so the row needs at
		// least as many numbered children as there are drops.
		for(int i=0; i < MasterData.FromToUserDataInfo.DropItemID.Count; i++)
			ResultlistObject.transform.Find ("0/"+i.ToString()).GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = true;

		Continue.GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Continue;
	}

	void Start () 
	{
		StartCoroutine(DoEnable());
	}

	/// <summary>
	/// Score runs synchronously before the first yield, so all texts are in place before any panel
	/// is shown. A MissionIndex other than 0 or 1 leaves the label unchanged.
	/// </summary>
	IEnumerator DoEnable()
	{
		Score();

		//미션 실패
		if(MasterData.MissionIndex == 0)
		{
			MissionObject.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Fail;
		}
		//미션 성공
		else if(MasterData.MissionIndex == 1)
		{
			MissionObject.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Success;
		}

		// MissionObject appears 0.5 s after the texts are set, and the list appears 0.5 s after
		// that.
		yield return new WaitForSeconds(0.5f);

		MissionObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		ResultListObject.SetActive(true);
		StartCoroutine ("DoResultMoney");
	}


	void Reward ()
	{


		// All three reward boxes are hidden, and the gold text is reset to "0". Only the boxes
		// that match a reward entry below are shown again.
		ResultlistObject.transform.Find ("1/moneybase").gameObject.SetActive(false);
		ResultlistObject.transform.Find ("1/goldbase").gameObject.SetActive(false);
		ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(false);
		ResultlistObject.transform.Find ("1/goldbase/text").GetComponent<TextMesh>().text = "0";

		// If no reward row matches this id, RewardData stays null and the loops below throw.
		int id = Server.DataTable.Stage [MasterData.LobbySelectStageNum].RewardID;
		
		// This is a linear search, and the break keeps the first match when RewardIDs repeat.
		for(int i = 0, max = Server.DataTable.Reward.Length; i < max; i++)
		{
			if(Server.DataTable.Reward[i].RewardID == id)
			{
				RewardData = Server.DataTable.Reward[i].Reward;
				break;
			}
		}

		// On failure only the money entry 700000 counts: its FailureValue is added to TotalMoney,
		// and the loop stops at the first one.
		if(MasterData.MissionIndex == 0)
		{			
			for(int i = 0; i < RewardData.Length; i++)
			{				
				if(RewardData[i].ItemID == 700000)
				{					
					TotalMoney = TotalMoney + RewardData[i].FailureValue;					
					ResultlistObject.transform.Find ("1/moneybase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/moneybase/text").GetComponent<TextMesh>().text = RewardData[i].FailureValue.ToString();
					break;					
				}		
			}			
		}		
		else if(MasterData.MissionIndex == 1)
		{
			// On success every entry is checked without stopping. Money adds its SuccessValue to
			// TotalMoney, and each money entry adds again. Gold is displayed but not added. IDs
			// 700002–700010 all share the item box, so with several such entries the last one in
			// the array sets its text.
			for(int i = 0; i < RewardData.Length; i++)
			{
				switch(RewardData[i].ItemID)
				{
				case 700000: 
					TotalMoney = TotalMoney + RewardData[i].SuccessValue;
					ResultlistObject.transform.Find ("1/moneybase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/moneybase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700001: 
					ResultlistObject.transform.Find ("1/goldbase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/goldbase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700002: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700003: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 						
					break;
					
				case 700004: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700005: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700006: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700007: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700008: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700009: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
					
				case 700010: 
					ResultlistObject.transform.Find ("1/itembase").gameObject.SetActive(true);
					ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>().text = RewardData[i].SuccessValue.ToString(); 
					break;
				}
			}
			
			// The three boxes pass through CUIFont.Set only on the success path. On failure the
			// money text is set without this call.
			CUIFont.Set(ResultlistObject.transform.Find ("1/moneybase/text").GetComponent<TextMesh>(),
		            ResultlistObject.transform.Find ("1/moneybase/money").GetComponent<tk2dSprite>(),-6.5f);
			CUIFont.Set(ResultlistObject.transform.Find ("1/goldbase/text").GetComponent<TextMesh>(),
		            ResultlistObject.transform.Find ("1/goldbase/gold").GetComponent<tk2dSprite>(),-6.5f);
			CUIFont.Set(ResultlistObject.transform.Find ("1/itembase/text").GetComponent<TextMesh>(),
		            ResultlistObject.transform.Find ("1/itembase/item").GetComponent<tk2dSprite>(),-6.5f);
		}
	}

	/// <summary>
	/// After 1 s it shows a placeholder count that rises by a random 1–9 every 0.01 s. Once the
	/// count reaches 50 it swaps in the real TotalMoney, plays the money sound and shows Continue.
	/// </summary>
	IEnumerator DoResultMoney()
	{
		yield return new WaitForSeconds(1);
		ResultMoney.SetActive(true);
		TextMesh moneyText = ResultMoney.transform.Find ("text").GetComponent<TextMesh> ();
		int count = 0;
		while (true) 
		{
			// The check comes before each increment, so it takes between 6 steps (all 9s, ending
			// at 54) and 50 steps (all 1s). The counted value is unrelated to TotalMoney.
			if(count >= 50)
			{
				SoundManager.instace.InGameSound(CDefineManager.SD_GetMoney,true,false);
				moneyText.text = TotalMoney.ToString();
				Continue.SetActive(true);
				break;
			}
			count = count + UnityEngine.Random.Range(1, 10);
			moneyText.text = count.ToString();
			yield return new WaitForSeconds(0.01f);
		}
	}
}
