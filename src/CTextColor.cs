/*
 * Show fades the text from opaque white: alpha drops 0.02 after each 0.01 s wait and stops at or
 * below 0.1, after about 45 steps. Alpha is never reset, so a later Show stops after one step.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 텍스트 이펙트
/// </summary>
public class CTextColor : MonoBehaviour
{
	float AlphaValue;
	tk2dTextMesh Text;

	void Awake()
	{
		AlphaValue = 1;
		Text = GetComponent<tk2dTextMesh>();
	}
	
	void Show()
	{
		StartCoroutine("ColorEmt");
	}

	IEnumerator ColorEmt()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.01f);

			AlphaValue -= 0.02f;
			Text.color = new Color(1.0f,1.0f,1.0f,AlphaValue);

			if(AlphaValue <= 0.1f)
			{
				break;
			}
		}
	}
}
