/*
 * Displays a seconds value truncated to whole seconds, so 9.8 shows as 9.
 */
using UnityEngine;

public class CTimer : MonoBehaviour
{
	private tk2dTextMesh TimerText;
	
	void Awake()
	{
		TimerText = GetComponent<tk2dTextMesh>();
	}

	public void SetTimer(float sec)
	{
		TimerText.text = ((int)sec).ToString();
	}
}
