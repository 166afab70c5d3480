/*
 * Spins its object about the Y axis, rotationSpeed degrees per second.
 */
using UnityEngine;

public class ConeShadowTestRotate : MonoBehaviour 
{
	public float rotationSpeed =1;

	void Update () 
	{
		transform.Rotate(0, Time.deltaTime*rotationSpeed, 0);
	}
}
