/*
 * In Awake it sets the end points of the three left and three right star tweens to positions
 * derived from the character count of the Complete text.
 */
using UnityEngine;

public class CUIMissionTextPosition : MonoBehaviour {


	public TextMesh Complete;
	public TextMesh Fail;
	public GameObject Star_Left;
	public GameObject Star_Right;

	void Awake()
	{
		Init();
	}

	/// <summary>
	/// SttPosition is 40 minus 8 per character. For a 10-character text it is -40, so the left
	/// stars go to -40, -72 and -104, and after negation the right stars go to 40, 72 and 104.
	/// Longer text spreads the stars outward symmetrically. Each star side needs three children
	/// with a TweenPosition.
	/// </summary>
	void Init () 
	{
		//글자 위치, 글자 길이에 따른 별 위치 조정 
		int SttPosition = 40 - ( Complete.text.Length * 8 );

		TweenPosition Star_LeftRedPosition_0 = Star_Left.transform.GetChild (0).GetComponent<TweenPosition>();
		TweenPosition Star_LeftRedPosition_1 = Star_Left.transform.GetChild (1).GetComponent<TweenPosition>();
		TweenPosition Star_LeftRedPosition_2 = Star_Left.transform.GetChild (2).GetComponent<TweenPosition>();
		
		Star_LeftRedPosition_0.to = new Vector3 (0 + (SttPosition), 0, 0);
		Star_LeftRedPosition_1.to = new Vector3 ( -32 + (SttPosition), 0, 0);
		Star_LeftRedPosition_2.to = new Vector3 ( -64 + (SttPosition), 0, 0);


		TweenPosition Star_RightRedPosition_0 = Star_Right.transform.GetChild (0).GetComponent<TweenPosition>();
		TweenPosition Star_RightRedPosition_1 = Star_Right.transform.GetChild (1).GetComponent<TweenPosition>();
		TweenPosition Star_RightRedPosition_2 = Star_Right.transform.GetChild (2).GetComponent<TweenPosition>();
		SttPosition *= -1;
		Star_RightRedPosition_0.to = new Vector3 (0 + (SttPosition), 0, 0);
		Star_RightRedPosition_1.to = new Vector3 ( 32 + (SttPosition), 0, 0);
		Star_RightRedPosition_2.to = new Vector3 ( 64 + (SttPosition), 0, 0);
	}
}
