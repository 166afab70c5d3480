using UnityEngine;


/// <summary>
/// UI글자 폰트 불편함으로 만든 폰트 컨트롤부분 
/// </summary>
public class CUIFont : MonoBehaviour
{
	public static void Set(TextMesh text, tk2dBaseSprite sprite, float offsetSize)
	{
		Vector3 ChangeVec = sprite.transform.localPosition;
		// Shifts the sprite right by offsetSize per character, relative to where it already is, so
		// repeated calls accumulate.
		ChangeVec.x += text.text.Length * offsetSize;		
		sprite.transform.localPosition = ChangeVec;
	}
}
