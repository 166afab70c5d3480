/*
 * On Start, fills the result list's labels from StringData and its values from MasterData.
 */
using UnityEngine;

public class CInUI_Result_List : MonoBehaviour
{
	public GameObject KillScore;
	public GameObject HeadShotScore;
	public GameObject GetMoneyScore;
	public GameObject GetItem;

	private int TotalMoney = 0;

	// Use this for initialization
	void Start ()
	{
		// The money row shows only the headshot score, headshots times 10; for example, 7
		// headshots show 70.
		int HeadScore = MasterData.ZombieHeadShotSave * 10;
		TotalMoney += HeadScore;
		KillScore.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().ZombieKill;
		HeadShotScore.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().HeadShot;
		GetMoneyScore.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().GetMoney;
		GetItem.transform.Find("name").GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().GetItem;
		KillScore.transform.Find("text").GetComponent<TextMesh>().text = MasterData.ZombieKillSave.ToString();
		HeadShotScore.transform.Find("text").GetComponent<TextMesh>().text = MasterData.ZombieHeadShotSave.ToString();
		GetMoneyScore.transform.Find("moneybase/text").GetComponent<TextMesh>().text = HeadScore.ToString();

		for (int i = 0; i < MasterData.FromToUserDataInfo.DropItemID.Count; i++)
		{
			// Item slots are children named "0", "1", and so on; one slot per dropped item has its
			// renderer enabled, so a slot must exist for each drop.
			GetItem.transform.Find(i.ToString()).GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = true;
		}
	}
}
