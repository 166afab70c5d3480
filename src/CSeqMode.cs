/*
 * Drives the in-game mission counter and timer display and decides success or failure from kills
 * and elapsed time. CSeqModeBase finds the game and zombie managers on "World" and binds one
 * mission panel's TextMesh fields under the "Inui" UI, chosen by mission type. CSeqModeType picks
 * counting, timing or raid coroutines from the game mode and mission type. Each coroutine waits a
 * second, binds the panel, then polls until it calls MissionResult, which ends the game only once.
 * The scenario classes replace the usual end-of-mission step with a camera zoom-out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the mission target (Value), the countdown (Timer) and the TextMesh fields the coroutines
/// write to; those fields stay null until MissionTypeUIPosition binds a panel.
/// </summary>
public class CSeqModeBase : MonoBehaviour
{
	protected int Value = 0;
	protected int Timer = 0;
	/// <summary>
	/// The countdown ends when Timer falls to this value; it starts at 0, so by default it ends at
	/// zero.
	/// </summary>
	protected float TimeCount = 0;

	protected TextMesh MissionValue;
	protected TextMesh MissionTime;

	protected CSequenceBase SeqBase;
	protected CZombieManager ZombieMgr;
	protected CGameManagerBase GameMgr;

	/// <summary>
	/// Subclasses must call this first, since they use GameMgr and ZombieMgr right after.
	/// </summary>
	virtual protected void Start ()
	{
		GameMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
		ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
		SeqBase = GetComponent<CSequenceBase>();
	}

	/// <summary>
	/// Type 1 shows the count icon and binds the panel's value text to MissionValue; type 2 binds
	/// that same text node to MissionTime, so one panel shows either a count or a time, never both.
	/// </summary>
	void TimeorkillGuard(int type)
	{
		if(type == 1)
		{
			GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName +"Mid_C_Anchor/timeorkillGuard").gameObject.SetActive(true);		
            GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/mission/missionImg").GetComponent<tk2dSprite>().SetSprite("icon_count02");			
			MissionValue = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/mission/missionValue").GetComponent<TextMesh>();
		}
		else if(type == 2)
		{
			GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard").gameObject.SetActive(true);	
			MissionTime = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/mission/missionValue").GetComponent<TextMesh>();

		}
	}

	/// <summary>
	/// Binds separate kill and time texts, so a mission that counts kills and time together can
	/// show both at once.
	/// </summary>
	void TimekillGuard()
	{
		GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timekillGuard").gameObject.SetActive(true);	
		MissionValue = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timekillGuard/kill/killValue").GetComponent<TextMesh>();

		MissionTime = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timekillGuard/time/timeValue").GetComponent<TextMesh>();
	}

	/// <summary>
	/// Same split as TimeorkillGuard, but on the object-guard panel: type 1 is a kill count, type 2
	/// is a time.
	/// </summary>
	void ObjectTimeorKillGuard(int type)
	{
		if(type == 1)
		{
			GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName +"Mid_C_Anchor/objectTimeorKillGuard").gameObject.SetActive(true);

            GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/mission/missionImg").GetComponent<tk2dSprite>().SetSprite("icon_count02"); 

			MissionValue = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/mission/missionValue").GetComponent<TextMesh>();

		}
		else if(type == 2)
		{
			GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.SetActive(true);
		
			MissionTime = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/mission/missionValue").GetComponent<TextMesh>();

		}
	}

	/// <summary>
	/// Object-guard counterpart of TimekillGuard, binding both kill and time texts.
	/// </summary>
	void ObjectTimekillGuard()
	{
		GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard").gameObject.SetActive(true);	
		MissionValue = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/kill/killValue").GetComponent<TextMesh>();

		MissionTime = GameObject.Find("Inui").transform.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/time/timeValue").GetComponent<TextMesh>();
	}

	/// <summary>
	/// Each mission type activates one panel, and that panel binds the text the matching coroutine
	/// writes to. A type not listed binds nothing, and a coroutine that then writes to its text
	/// would hit a null field.
	/// </summary>
	virtual protected void MissionTypeUIPosition()
	{
		switch( MasterData.MissionTable.MissionType )
		{	
		case CDefineManager.Mission_Normal_Count_Kill:			TimeorkillGuard(1);			break;
		case CDefineManager.Mission_Normal_Count_ObjectGuard:			ObjectTimeorKillGuard(1);	break;
		case CDefineManager.Mission_Normal_Time_Kill:			TimekillGuard();			break;
		case CDefineManager.Mission_Normal_Time_Guard:			TimeorkillGuard(2);			break;
		case CDefineManager.Mission_Normal_Time_ObjectGuard:			ObjectTimeorKillGuard(2);	break;
		case CDefineManager.Mission_Sniper_Count_ObjectGuard:			ObjectTimeorKillGuard(1);	break;
		case CDefineManager.Mission_Sniper_Count_ObjectGuard_Kill:			ObjectTimeorKillGuard(1);	break;
		case CDefineManager.Mission_Sniper_Time_ObjectGuard:			ObjectTimeorKillGuard(2);	break;
		case CDefineManager.Mission_Sniper_Time_ObjectGuard_Time:			ObjectTimeorKillGuard(2);	break;
		case CDefineManager.Mission_Sniper_Time_ObjectGuard_Kill:		ObjectTimekillGuard();		break;
		}
	}
}

/// <summary>
/// Counting & Timer & Raid 
/// </summary>
public class CSeqModeType : CSeqModeBase
{
	/// <summary>
	/// Mode 1 (mission) starts coroutines by mission type; mode 2 (endless) starts one only for
	/// raid. Time_Kill types start both the kill and the time coroutine, and both race to
	/// MissionResult.
	/// </summary>
	protected override void Start ()
	{
        base.Start();
		
		if( MasterData.GameMode == 1 ) //Mission///
		{
			switch( MasterData.MissionTable.MissionType )
			{
			case CDefineManager.Mission_Normal_Count_Kill:			KillType();				break;
			case CDefineManager.Mission_Normal_Count_ObjectGuard:			KillType();				break;
			case CDefineManager.Mission_Normal_Time_Kill:			TimeType();	KillType();	break;
			case CDefineManager.Mission_Normal_Time_Guard:			TimeType();				break;
			case CDefineManager.Mission_Normal_Time_ObjectGuard:			TimeType();				break;
			case CDefineManager.Mission_Sniper_Count_ObjectGuard:			KillType();				break;
			case CDefineManager.Mission_Sniper_Count_ObjectGuard_Kill:			KillType();				break;
			case CDefineManager.Mission_Sniper_Time_ObjectGuard:			TimeType();				break;
			case CDefineManager.Mission_Sniper_Time_ObjectGuard_Time:			TimeType();				break;
			case CDefineManager.Mission_Sniper_Time_ObjectGuard_Kill:		TimeType();	KillType();	break;
			case CDefineManager.Mission_Raid_Count:		RaidType();				break;
			}
		}
		else if( MasterData.GameMode == 2) //EndLess///
		{
			switch( MasterData.GameModeType )
			{
			case CDefineManager.InGameMode_Helicopter:			break;
			case CDefineManager.InGameMode_Hummer:			break;
			case CDefineManager.InGameMode_Raid:		RaidType();	break;
			}
		}

	}

	void RaidType()
	{
		StartCoroutine("CountRaidMissionStart");
	}

	/// <summary>
	/// Takes the kill target from the mission table before starting the coroutine that compares
	/// against it.
	/// </summary>
	void KillType()
	{
        Value = MasterData.MissionTable.ValueKillCount;
		StartCoroutine("CountMissionStart"); 
	}

	/// <summary>
	/// Seeds the countdown with the mission time in seconds; TimeMissionStart counts it down one
	/// per second.
	/// </summary>
	void TimeType()
	{
        Timer = MasterData.MissionTable.ValueTime;						
		StartCoroutine("TimeMissionStart"); 
	}
	
	/// <summary>
	/// Waits one second and then ends with no further effect.
	/// </summary>
	IEnumerator CountRaidMissionStart()
	{
		 yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Polls every 0.01 s and shows "kills/target"; with a target of 20 it shows "0/20" until the
	/// twentieth kill, then reports success and stops.
	/// </summary>
	IEnumerator CountMissionStart()
	{
		yield return new WaitForSeconds(1);
		MissionTypeUIPosition();
		// Channels 255/255, 255/255 and 0/255 give (1, 1, 0), which is yellow.
		MissionValue.color = new Color(255f/255f, 255f/255f, 0f/255f);	
		
		while(true)
		{		
			MissionValue.text = ((ZombieMgr.GetKillCount()).ToString()) + "/" + Value;
			
			if(ZombieMgr.GetKillCount() >= Value)
			{				
				MissionResult(true);
				break;
			}

			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Counts down one second per tick. Running out of time is a failure only for the two Time_Kill
	/// types; for the others, surviving to zero is a success.
	/// </summary>
	IEnumerator TimeMissionStart()
	{
		yield return new WaitForSeconds(1);
		MissionTypeUIPosition();
		MissionTime.color = new Color(255f/255f, 255f/255f, 0f/255f);	

		bool missionFail = false;

		while(true)
		{		
			// Decrements before showing, so with ValueTime 60 the first text is 59, and the loop
			// breaks on the tick that shows 0, sixty ticks in.
			Timer--;
			MissionTime.text = LobbyFunctions.GetAllTimeString(Timer);
			
			if(TimeCount >= Timer)
			{			
				// In these types the kill coroutine runs as well; if it won first, MissionResult
				// already set InGameEnd, so this failure call returns without effect.
				if(MasterData.MissionTable.MissionType == CDefineManager.Mission_Normal_Time_Kill || MasterData.MissionTable.MissionType == CDefineManager.Mission_Sniper_Time_ObjectGuard_Kill)
				{
					missionFail = true;
					MissionResult(false);
				}
				break;
			}

			yield return new WaitForSeconds(1f);
		}

		if(missionFail == false)
		{
			MissionResult(true);
		}
	}

	/// <summary>
	/// Ends the game at most once, because of the InGameEnd guard, then starts the manager's
	/// success or fail coroutine by name.
	/// </summary>
	void MissionResult(bool success)
	{
		if(GameMgr.GamePlay == CDefineManager.InGameEnd) return;
		GameMgr.GamePlay = CDefineManager.InGameEnd;
		
		if( success )		GameMgr.StartCoroutine("MissionSuccess");
		else 				GameMgr.StartCoroutine("MissionFail");
		
		// Disabling the component does not stop coroutines that are already running, which is why
		// the guard above is still needed.
		enabled = false;
	}
}

/// <summary>
/// Scenario Mode
/// </summary>
public class CSeqScenarioCount : CSequenceCounting
{
	override protected IEnumerator EndGame()
	{
		yield return StartCoroutine(base.EndGame());
	}
	
	/// <summary>
	/// Fires only when the kill count equals allCounting exactly. It shows the scenario camera,
	/// facing the way the player faced, instead of starting EndGame; the flag keeps it from firing
	/// twice.
	/// </summary>
	override protected void MissionSuccess()
	{
		if(missionValue.bMissionEndOnceCheck == false && missionValue.allCounting == ZombieMgr.GetKillCount())
		{
			GameObject player = GameObject.Find("attachPlayer/player");
			
			//Rotation
			GameObject.Find("preLoad").transform.FindChild("ScenarioPlayerView").localRotation = player.transform.localRotation;
			player.SetActive( false );

			CCamScenario1st camScenario = GameObject.Find("preLoad").transform.FindChild("ScenarioPlayerView").GetComponent<CCamScenario1st>();
			camScenario.gameObject.SetActive(true);
			// The camera's Animator is switched off before CameraZoomOut starts on the same
			// object.
			camScenario.GetComponent<Animator>().enabled = false;
			camScenario.StartCoroutine("CameraZoomOut");
			
			missionValue.bMissionEndOnceCheck = true;
		}
	}
}
public class CSeqScenarioTimer : CSequenceTimer
{
	override protected IEnumerator EndGame()
	{
		yield return StartCoroutine(base.EndGame());
	}
	override protected void MissionSuccess()
	{
		// Fires once the life container has no children left, then plays the same camera hand-off
		// as the counting scenario.
		if(LifeBase.transform.childCount == 0 && missionValue.bMissionEndOnceCheck == false)
		{
			GameObject player = GameObject.Find("attachPlayer/player");

			//Rotation
			GameObject.Find("preLoad").transform.FindChild("ScenarioPlayerView").localRotation = player.transform.localRotation;
			player.SetActive( false );

			CCamScenario1st camScenario = GameObject.Find("preLoad").transform.FindChild("ScenarioPlayerView").GetComponent<CCamScenario1st>();
			camScenario.gameObject.SetActive(true);
			camScenario.GetComponent<Animator>().enabled = false;
			camScenario.StartCoroutine("CameraZoomOut");
			
			missionValue.bMissionEndOnceCheck = true;
		}
		
	}
}
