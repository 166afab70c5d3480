/*
 * Shows a loading overlay with two alpha tweens and hides it one second after Start through
 * Disable. After DoFinished, it polls every half second for an object named "Map" that carries a
 * CModeBase.
 */
using UnityEngine;
using System.Collections;

public class GameLoading : MonoBehaviour {

	private static GameLoading instance = null;
	public static GameLoading Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(GameLoading)) as GameLoading;
			}
			return instance;
		}
	}

	public GameObject TargetBase;
	public TweenAlpha TwLabel;
	public TweenAlpha TwBGround;

	void Start(){
		Invoke("Disable",1f);
	}

	public void OnPlay()
	{
		TwLabel.ResetToBeginning();
		TwLabel.PlayForward();
		
		TwBGround.ResetToBeginning();
		TwBGround.PlayForward();

		TargetBase.SetActive(true);
		
	}
	
	public void DoFinished() {
		StartCoroutine("GameChecked");
	}
	
	IEnumerator GameChecked()
	{
		GameObject target = null;
		CModeBase CBase = null;
		while(true)
		{
			target = GameObject.Find("Map");
		 
			if(target != null)
			{
				CBase  = target.GetComponent<CModeBase>();
					
				if(CBase!=null)
				{
					// The lobby is hidden first and the mode starts one second later; the loop
					// ends only once both the Map object and its CModeBase exist.
					LobbyManager.Instance.GetLobbyBase.SetActive(false);
					yield return new WaitForSeconds( 1.0f );
					CBase.OnStarting();
					break;
				}
			}	
			yield return new WaitForSeconds( 0.5f );
		}
	}

	public void Disable(){
		TargetBase.SetActive(false);
	}

	public void LobbyChecked()
	{
		
	
	}
}
