/*
 * On Start it shows Obj1 and plays the mission-open sound. After 5 s it hides Obj1, schedules
 * DoMissionStart on the World's CGameManagerBase one second later, and turns on the in-game UI's
 * up-left anchor.
 */
using UnityEngine;
using System.Collections;

public class CUIInMissionStart : MonoBehaviour {
	public GameObject Obj1;

	private GameObject MissionStartUI;
	private CGameManagerBase MgrBase;

	void Start () {
		Obj1.SetActive(true);
		MgrBase = GameObject.Find("World").GetComponent<CGameManagerBase>();

		StartCoroutine("IMission");
	}

	IEnumerator IMission()
	{
		// The loop body runs once: the break after the final 1 s wait ends the coroutine.
		while(true)
		{
			SoundManager.instace.InGameSoundV(CDefineManager.SD_inGameMission_Open, true, false, 0.5f);
			yield return new WaitForSeconds(5);
			
			Obj1.SetActive(false);
			MgrBase.Invoke("DoMissionStart",1f);
			MgrBase.GetInGameUIBase().FindChild(CGameUIset.AnchorBaseName + "Up_L_Anchor").gameObject.SetActive(true);
			yield return new WaitForSeconds(1);
			
			break;
		}
	}
}
