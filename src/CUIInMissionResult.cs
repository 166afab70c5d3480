/*
 * Plays the mission-result banner, then switches to the final result UI. SetMissionStats hides the
 * tk2d camera under Inui. By MasterData.MissionIndex it starts either one of two success
 * coroutines, picked at random, or the failure coroutine. Each coroutine reveals parts of Obj3
 * after timed waits. At the end it deactivates Inui/MissionResultInui and activates ResultUI,
 * which Start looked up.
 */
using UnityEngine;
using System.Collections;

public class CUIInMissionResult : MonoBehaviour {

	public GameObject Obj1;
	public GameObject Obj2;

	public GameObject Obj3;
	private GameObject ResultUI;

	void Start () 
	{
		ResultUI = GameObject.Find("Inui").transform.FindChild("ResultInui").gameObject;
	}

	public void SetMissionStats(ref string stats)
	{
		GameObject uiCamera = GameObject.Find("Inui/tk2dCamera");
		if (uiCamera != null)
			GameObject.Find("Inui/tk2dCamera").SetActive(false);

		//성공 클리어
		if (MasterData.MissionIndex == 1)
		{
			// The integer overload excludes its maximum, so this yields 0 or 1, giving each
			// success sequence even odds.
			int RandomValue = Random.Range(0,2);
			switch(RandomValue)
			{
			case 0:
				StartCoroutine("Seq1UIMissionSuccess");
				break;
			case 1:
				StartCoroutine("Seq2UIMissionSuccess");
				break;
			}
		}
		//실패
		else if (MasterData.MissionIndex == 0)
		{
			StartCoroutine("SeqUIMissionFail");
		}
	}

	/// <summary>
	/// Failure path: after 2 s it shows Obj3 with the fail name and background but no star. It
	/// holds that for 1.5 s before swapping to the result UI.
	/// </summary>
	IEnumerator SeqUIMissionFail()
	{
		yield return new WaitForSeconds(2f);
		Obj3.transform.Find("InGameMissionFallName").gameObject.SetActive(true);
		Obj3.transform.Find("bg").gameObject.SetActive(true);
		Obj3.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Inui/MissionResultInui").SetActive(false);
		ResultUI.SetActive(true);
	}

	/// <summary>
	/// First success variant: 0.2 s, then Obj1 with the completion sound for 2 s. A further 2 s gap
	/// follows before Obj3 with the complete name, background, star and end sound, held for 2 s.
	/// That is about 6.2 s in total.
	/// </summary>
	IEnumerator Seq1UIMissionSuccess()
	{
		yield return new WaitForSeconds(0.2f);
		Obj1.SetActive(true);
		SoundManager.instace.InGameSound(CDefineManager.SD_inGameMission_Completion,true,false);
		
		yield return new WaitForSeconds(2f);
		Obj1.SetActive(false);
		
		yield return new WaitForSeconds(2f);
		Obj3.transform.Find("InGameMissionCompleteName").gameObject.SetActive(true);
		Obj3.transform.Find("bg").gameObject.SetActive(true);
		Obj3.transform.Find ("Star").gameObject.SetActive(true);
		Obj3.SetActive(true);
		SoundManager.instace.InGameSound(CDefineManager.SD_inGameMission_End, true, false);
		yield return new WaitForSeconds(2f);
		
		GameObject.Find("Inui/MissionResultInui").SetActive(false);
		ResultUI.SetActive(true);
	}

	
	/// <summary>
	/// Second success variant: the same screens as the first, but Obj3 follows Obj1 with no gap and
	/// is held 1.5 s. That is about 3.7 s in total.
	/// </summary>
	IEnumerator Seq2UIMissionSuccess()
	{
		yield return new WaitForSeconds(0.2f);
		Obj1.SetActive(true);
		SoundManager.instace.InGameSound(CDefineManager.SD_inGameMission_Completion,true,false);
		
		yield return new WaitForSeconds(2f);
		Obj1.SetActive(false);
		
		
		Obj3.transform.Find("InGameMissionCompleteName").gameObject.SetActive(true);
		Obj3.transform.Find("bg").gameObject.SetActive(true);
		Obj3.transform.Find ("Star").gameObject.SetActive(true);
		Obj3.SetActive(true);
		SoundManager.instace.InGameSound(CDefineManager.SD_inGameMission_End, true, false);
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Inui/MissionResultInui").SetActive(false);
		ResultUI.SetActive(true);
	}
}
