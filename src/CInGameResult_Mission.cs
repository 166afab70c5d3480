/*
 * Fills the in-game mission result panel and animates the money count-up. Awake runs the base
 * Awake, disables the screen controller, and binds the kill, headshot and money rows plus one of
 * two reward layouts chosen by MissionRewardCount. Start writes the stats, shows the dropped items
 * and starts Proc, which counts TotalMoney up on screen with sounds. OnFinished reveals the button
 * one second later.
 */
using UnityEngine;
using System.Collections;

public class CInGameResult_Mission : CInGameResultBase
{
	private TextMesh ValueKill;
	private TextMesh ValueHeadShot;
	private TextMesh ValueGetMoney;
	private TextMesh ValueMissionGold;
	private TextMesh ValueMissionMoney;

	protected override void Awake()
	{
		base.Awake();

		// Stops the World's CScreenController while the results are shown.
		GameObject.Find("World").GetComponent<CScreenController>().enabled = false;

		ValueKill = InfoBase.transform.Find("1/won/value").GetComponent<TextMesh>();

		ValueHeadShot = InfoBase.transform.Find("2/won/value").GetComponent<TextMesh>();

		ValueGetMoney = InfoBase.transform.Find("3/won/value").GetComponent<TextMesh>();

		// 1 selects the money-only layout and 2 the gold-and-money layout. Any other value toggles
		// neither layout and leaves both reward fields unset, and DoKillInfo then skips them too.
		switch (MissionRewardCount)
		{
		case 1:
			InfoBase.transform.Find("4/won1").gameObject.SetActive(true);
			InfoBase.transform.Find("4/won2").gameObject.SetActive(false);
			ValueMissionMoney = InfoBase.transform.Find("4/won1/value").GetComponent<TextMesh>();
			break;
		case 2:
			InfoBase.transform.Find("4/won1").gameObject.SetActive(false);
			InfoBase.transform.Find("4/won2").gameObject.SetActive(true);
			ValueMissionGold = InfoBase.transform.Find("4/won2/GoldValue").GetComponent<TextMesh>();
			ValueMissionMoney = InfoBase.transform.Find("4/won2/MoneyValue").GetComponent<TextMesh>();
			break;
		}

	}

	private void Start()
	{
		DoKillInfo();
		DoGetItem();
		DoGetMoney();
	}

	//Kill
	private void DoKillInfo()
	{
		// Each headshot adds 10 to TotalMoney; for example, 4 headshots add 40.
		int HeadScore = MasterData.ZombieHeadShotSave * 10;
		TotalMoney += HeadScore;
		ValueKill.text = MasterData.ZombieKillSave.ToString();
		ValueHeadShot.text = MasterData.ZombieHeadShotSave.ToString();
		ValueGetMoney.text = MasterData.GetMoney.ToString();

		switch (MissionRewardCount)
		{
		case 1:
			ValueMissionMoney.text = RewardMoney.ToString();
			break;
		case 2:
			ValueMissionGold.text = RewardGold.ToString();
			ValueMissionMoney.text = RewardMoney.ToString();
			break;
		}
	}

	//Item
	private void DoGetItem()
	{
		for (int i = 0; i < MasterData.FromToUserDataInfo.DropItemID.Count; i++)
		{
			// Child i of "5" must exist for each dropped item, and the item ID's string is used as
			// the sprite name.
			InfoBase.transform.Find("5").GetChild(i).gameObject.SetActive(true);
			InfoBase.transform.Find("5").GetChild(i).GetChild(0).GetComponent<tk2dSprite>().SetSprite(MasterData.FromToUserDataInfo.DropItemID[i].ToString());
		}
	}

	IEnumerator Proc(TextMesh text)
	{
		yield return new WaitForSeconds(1f);
		// Read after the one-second wait, by which time DoKillInfo and DoGetMoney have both added
		// to TotalMoney.
		int max = TotalMoney;
		// About eight steps. For example, 200 gives a step of 25 and reaches 200 on tick 8. An
		// overshoot is clamped: 205 reaches 225 on tick 9 and shows 205, and 0 overshoots to 1 and
		// shows 0.
		int step = Mathf.Max(1, TotalMoney / 8);
		int CurMoney = 0;

		for (; ; )
		{
			CurMoney += step;
			text.text = CurMoney.ToString();
			// The point-up sound is retriggered on each tick, 0.035 s apart. The last tick stops
			// it and plays the money sound.
			SoundManager.instace.InGameSound(CDefineManager.SD_LobbyPointUp, true, true);

			if (CurMoney >= max)
			{
				text.text = max.ToString();
				SoundManager.instace.InGameSound(CDefineManager.SD_LobbyPointUp, false, false);
				SoundManager.instace.InGameSound(CDefineManager.SD_GetMoney, true, false);
				break;
			}

			yield return new WaitForSeconds(0.035f);
		}

		// The result scale tween starts only after the count finishes.
		GetMoney.transform.Find("result").GetComponent<TweenScale>().enabled = true;
	}

	//Money
	private void DoGetMoney()
	{
		TotalMoney += RewardMoney;

		Transform result = GetMoney.transform.Find("result");
		TextMesh moneyText = result.Find("GetMoneyText").GetComponent<TextMesh>();
		StartCoroutine(Proc(moneyText));
	}

	private void DoButton()
	{
		Button.SetActive(true);
		EveryplayControll.StopRecording();
	}

	//コール
	public override void OnFinished()
	{
		// Invoke by name delays the button by one second.
		Invoke("OpenButton", 1f);
	}

	private void OpenButton()
	{
		DoButton();
	}

	public override void Ui_GamePlayConnection()
	{
		// With DontRequireReceiver, no error is raised if nothing on this object handles OnPlay.
		SendMessage("OnPlay", SendMessageOptions.DontRequireReceiver);
	}

	public override void Ui_GameReGame()
	{
	}

	public override void Ui_Lobby()
	{
		SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyButton1, true, false);
		GameObject background = transform.parent.Find("bg1").gameObject;
		// Besides the sound, the only action here is enabling CUIExitAlpha on the sibling "bg1".
		background.GetComponent<CUIExitAlpha>().enabled = true;
	}
}
