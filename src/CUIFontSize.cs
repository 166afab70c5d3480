using UnityEngine;

//플로팅 된 유닛의 폰트 사이즈 재변경
public class CUIFontSize : MonoBehaviour
{
	private TextMesh Text;
	private Transform MyTransform;
	private int Count;

	float num;
	int size;
	int fitSize;

	// Use this for initialization
	void Start ()
	{
		Text = GetComponent<TextMesh>();
		MyTransform = transform;

		Count = 5;
		size = Text.fontSize;
	}

	void FixedUpdate()
	{
		// Above 5 characters the font shrinks by 4 per extra character; e.g. size 40 and 8
		// characters gives 28.
		fitSize = size - ((Text.text.Length - 5) * 4);
		// Never grows past the starting size or drops below zero.
		Text.fontSize = Mathf.Clamp(fitSize,0, size);				
	}
	
}
