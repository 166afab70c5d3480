/*
 * Round intro for a raid. OnStart caches the children on its first call, raises RoundCount, hides
 * all panels and arms ShowEnable. FixedUpdate then drives Sprite1: after 1 s the warning blinks,
 * and once CountingTime passes 1.5 it hides. Half a second later the round and score panels show
 * and DoMissionStart is sent to the World's CRaidManager. SetScore adds points per hit part to
 * MasterData.RaidScoreSave and shows the total.
 */
using UnityEngine;
public class CWarningAlpha : MonoBehaviour {
		
	GameObject WarningBase;
	GameObject RoundBase;
	GameObject ScoreBase;
	TweenScale RoundTween;
	TextMesh RoundText;
	TextMesh ScoreText;
	tk2dSprite WarningSprite1;
	tk2dSprite WarningSprite2;
	tk2dSprite WarningSprite3;

	public int RoundCount = 0;

	float CountingTime;
	float Alpha1 = 1;
	float Alpha2 = 1;

	float DelayTime1;

	bool ShowEnable;

	public void OnStart()
	{
		// A null WarningBase marks the first call, so child lookups happen once and later rounds
		// reuse them.
		if(WarningBase == null)
		{
			WarningBase = transform.FindChild ("warning").gameObject;
			RoundBase = transform.FindChild ("round").gameObject;
			ScoreBase = transform.FindChild ("Score").gameObject;
			ScoreText = ScoreBase.transform.FindChild ("text").GetComponent<TextMesh>();
			RoundTween = RoundBase.GetComponent<TweenScale>();
			RoundText = RoundBase.transform.FindChild ("Text").GetComponent<TextMesh>();
			WarningSprite1 = WarningBase.transform.GetChild (0).GetComponent<tk2dSprite>();
			WarningSprite2 = WarningBase.transform.GetChild (1).GetComponent<tk2dSprite>();
			WarningSprite3 = WarningBase.transform.GetChild (2).GetComponent<tk2dSprite>();
		}
		Debug.Log("OnStart");
		RoundCount ++;
		RoundText.text = "Round " + RoundCount.ToString();
		WarningBase.SetActive(false);
		RoundBase.SetActive(false);
		ScoreBase.SetActive(false);

		Alpha1 = 1.0f;
		Alpha2 = 1.0f;

		CountingTime = 0;
		// The warning may appear only after this time, one second from now.
		DelayTime1 = Time.time + 1;
		ShowEnable = true;
	}

	public void SetScore(string hit)
	{
		// Keys must match exactly, including "Cirtical". An unknown part adds nothing, but the
		// score text is still refreshed.
		switch(hit)
		{
		case "Head"    :MasterData.RaidScoreSave+=100;break;	
		case "Body"    :MasterData.RaidScoreSave+=80;break;		
		case "Arm"     :MasterData.RaidScoreSave+=65;break;		
		case "Forearm" :MasterData.RaidScoreSave+=60;break;		
		case "Thigh"   :MasterData.RaidScoreSave+=50;break;		
		case "Calf"    :MasterData.RaidScoreSave+=40;break;
		case "Cirtical":MasterData.RaidScoreSave+=120;break;
		case "Grenade":MasterData.RaidScoreSave+=20;break;
		}
		ScoreText.text = MasterData.RaidScoreSave.ToString();
	}
	void FixedUpdate () 
	{
		if(ShowEnable)
		{
			Sprite1();
		}
	}
	
	void Sprite1()
	{
		if(WarningBase.activeSelf == false)
		{
			if(DelayTime1 < Time.time)
			{
				WarningBase.SetActive(true);
				RoundBase.SetActive(false);
				ScoreBase.SetActive(false);
			}
		}
		else
		{
			// PingPong ramps between 0 and 1 and back every 2 s. CountingTime gains alpha × 0.01
			// per fixed step, about 0.005 on average, so it passes 1.5 after roughly 300 steps,
			// about 6 s at a 0.02 s fixed step.
			Alpha1 = Mathf.PingPong(Time.time, 1.0f);
			Alpha2 = Mathf.PingPong(Time.time, 1.0f);
			WarningSprite1.color = new Color(1,1,1,Alpha1);
			WarningSprite2.color = new Color(1,1,1,Alpha1);

			CountingTime += Alpha1 * 0.01f;

			// Clearing ShowEnable stops Sprite1 until the next OnStart arms it again.
			if(CountingTime > 1.5f)
			{
				WarningBase.SetActive(false);
				Invoke("RoundTweens",0.5f);
				Invoke ("OnStarting",0.5f);
				ShowEnable = false;
			}
		}
	}
	void RoundTweens()
	{
		RoundTween.ResetToBeginning();
		RoundTween.PlayForward();
		RoundBase.SetActive(true);
		ScoreBase.SetActive(true);
	}

	void OnStarting()
	{
		GameObject.Find ("World").GetComponent<CRaidManager>().SendMessage ("DoMissionStart",SendMessageOptions.DontRequireReceiver);
		System.GC.Collect ();
	}
}
