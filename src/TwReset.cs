/*
 * Replays the object's UITweener from its start every time the object is enabled.
 */
using UnityEngine;

public class TwReset : MonoBehaviour {

	private Vector3 From,To;
	private UITweener Position;
	

	void OnEnable()
	{
		if(Position == null)
		{
			Position = GetComponent<UITweener>();
		}
		Position.ResetToBeginning();
		Position.PlayForward();
	}
	void OnDisable()
	{

	}
}
