/*
 * Shows a message with its scale tween for one second. While bEnable is set, further DoMsg calls
 * are ignored until Reset hides the message again.
 */
using UnityEngine;


//ui 총알구매시 뜨는 UI이당
public class CUIBuyBulletMsg : MonoBehaviour
{
	TextMesh MsgText;
	TweenScale TwScale;
	bool bEnable;

	void Awake()
	{
		MsgText = transform.FindChild("msg").GetComponent<TextMesh>();
		MsgText.GetComponent<Renderer>().enabled = false;
		TwScale = MsgText.gameObject.GetComponent<TweenScale>();
		// The message starts hidden with its tween off; DoMsg turns both on.
		TwScale.enabled = false;
	}

	public void DoMsg()
	{
		if(!bEnable)
		{
			bEnable = true;
			MsgText.GetComponent<Renderer>().enabled = true;
			TwScale.enabled = true;
			
			Invoke("Reset",1.0f);
		}
	}

	void Reset()
	{
		bEnable = false;
		MsgText.GetComponent<Renderer>().enabled = false;
		TwScale.enabled = false;
	}
}
