/*
 * Fades a sliced sprite from transparent to opaque at sorting order 1000, adding 0.05 alpha per
 * 0.01 s step. It then messages MasterData to enable the main menu and stops Everyplay recording
 * if that is enabled.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 게임씬으로 돌아갈시 알파값을 처리해준다.
/// </summary>
public class CUIExitAlpha : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine("IExit");
	}

	IEnumerator IExit()
	{

		GetComponent<tk2dSlicedSprite>().SortingOrder = 1000;
		float alpha = 0;

		while(true)
		{
			GetComponent<tk2dSlicedSprite>().color = new Color(1,1,1,alpha);
			alpha += 0.05f;
			if(alpha >= 1)
			{
				MasterData.instace.SendMessage("MainMenuEnable",SendMessageOptions.DontRequireReceiver);
				break;
			}

			yield return new WaitForSeconds(0.01f);
		}

		if(MasterData.EveryPlayEnable == true)
		{
			EveryplayControll.StopRecording();
		}

	}
}
