/*
 * A floating money sprite. Awake moves it under the moneyBase anchor and records a start point 40
 * units above its position. Each time it is enabled it turns opaque white again. Show then tweens
 * it upward by 100 units over 0.5 s while ColorEmt fades its alpha and finally deactivates it.
 */
using UnityEngine;
using System.Collections;

public class CUIMoney : MonoBehaviour {
	
	TweenPosition TwPos;
	TweenColor TwColor;
	tk2dSprite tkSprite;
	Vector3 LocPos;
	
	Camera UICame;
	
	float AlphaValue;
	void Awake()
	{
		transform.parent = GameObject.Find (CGameUIset.AnchorBaseName + "Mid_C_Anchor/moneyBase").transform;
		LocPos = transform.position;
		LocPos.y += 40;
		tkSprite = transform.FindChild ("sprite").GetComponent<tk2dSprite> ();
	}
	
	void OnEnable()
	{
		tkSprite.color = Color.white;
		AlphaValue = 1;
		
		Show();
	}
	public void Show()
	{
		// Stopping the previous fade keeps two fades from running at once. Show does not reset
		// AlphaValue, so calling it directly continues fading from the current alpha.
		StopCoroutine("ColorEmt");
		// The tween is created once and then reused through ResetToBeginning.
		if(TwPos == null) TwPos = TweenPosition.Begin (gameObject,0.8f,Vector3.zero);
		TwPos.ignoreTimeScale = false;
		TwPos.duration = 0.5f;
		
		TwPos.from = new Vector3 (LocPos.x,LocPos.y,100);
		TwPos.to = new Vector3 (LocPos.x,LocPos.y + 100,100);
		
		TwPos.ResetToBeginning();
		TwPos.PlayForward();
		
		StartCoroutine("ColorEmt");
	}
	IEnumerator ColorEmt()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.01f);
			// Alpha falls 0.02 per step from 1, reaching 0.1 after about 45 steps. Each step waits
			// at least one frame, so the fade's length depends on the frame rate.
			AlphaValue -= 0.02f;
			tkSprite.color = new Color(1,1,1,AlphaValue);
			
			if(AlphaValue <= 0.1f)
			{
				gameObject.SetActive(false);
				break;
			}
		}
	}
	void Disable()
	{
		gameObject.SetActive(false);
	}
}
