/*
 * Shows a headshot marker: SetEnable turns the renderer on, tweens its scale from full size to
 * half over 0.3 seconds, and hides it one second later.
 */
using UnityEngine;

/// <summary>
/// HeadShot
/// </summary>
public class CHeadShot : MonoBehaviour
{
	MeshRenderer Render;
	TweenScale TwScale;

	Vector3 from;
	Vector3 to;

	void Awake()
	{
		Render = transform.GetComponent<MeshRenderer>();
		TwScale = transform.GetComponent<TweenScale>();

		from = new Vector3(1,1,1);
		to = new Vector3(0.5f,0.5f,0.5f);
	}

	void SetEnable()
	{
		Render.enabled = true;
		TwScale = TweenScale.Begin(gameObject,0.3f,Vector3.zero);		
		TwScale.from = from;
		TwScale.to = to;

		// Clears any pending Disable, so the marker stays up a full second after the latest hit.
		CancelInvoke();
		Invoke("Disable",1.0f);
	}

	void Disable()
	{		
		Render.enabled = false;
	}
}
