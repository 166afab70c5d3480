/*
 * Counts the results-screen money up from the last shown value to MasterData.GetMoney, one unit
 * per 0.05 s, while a bounce scale tween plays. IsPlay blocks a new Play until the count finishes.
 * OnEnable adds another TweenScale to the text each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

//UI 전용 게임 결과창 재화 획득표시
public class CUIGetMoney : MonoBehaviour
{
	private TweenScale TwScale;
	private TextMesh Text;
	private int Value = 0;
	private bool IsPlay = false;

	void OnEnable()
	{
		Text = transform.FindChild("Text").GetComponent<TextMesh>();
		Text.transform.localScale = new Vector3(5,5,5);

		TwScale = Text.gameObject.AddComponent<TweenScale>();
		TwScale.from = new Vector3(4,4,4);
		TwScale.to = new Vector3(5,5,5);

	}

	public void Play()
	{
		if(!IsPlay)
		{
			IsPlay = true;
			TwScale.from = new Vector3(4,4,4);
			TwScale.to = new Vector3(5,5,5);
			TwScale.method = UITweener.Method.BounceIn;
			TwScale.duration = 0.35f;

			TwScale.ResetToBeginning();
			TwScale.PlayForward();
			TwScale.SetOnFinished(Finished);

			StartCoroutine("IMonetUpdate");
		}
	}

	void Finished()
	{
		// Runs when the 0.35 s tween ends. The sound plays only if counting has already finished,
		// which happens only for gains of a few units.
		if(!IsPlay)
		{
			SoundManager.instace.InGameSound(CDefineManager.SD_GetMoney,true,false);
		}
	}

	IEnumerator IMonetUpdate()
	{
		// Value holds the last shown total, so a later Play counts on from there rather than from
		// zero.
		int start = Value;
		int end = MasterData.GetMoney;

		while(true)
		{
			if(start >= end)
			{
				IsPlay = false;
				Value = MasterData.GetMoney;
				StopCoroutine("IMonetUpdate");
				break;
			}

			start++;
			Text.text = start.ToString();

			yield return new WaitForSeconds(0.05f);
		}
	}
}
