/*
 * When the TweenScale on the "text" child finishes, it shakes this object's position each frame.
 * The position is a random offset in x and y around where it started, inside a radius that shrinks
 * every frame.
 */
using UnityEngine;
using System.Collections;

public class CUIShake : MonoBehaviour {
    
    private Vector3 originPosition;
    private Quaternion originRotation;

	private Vector3 Position;
    private float shakeDecay = 0.1f;
    private float shakeIntensity = 2.0f;

	void Start()
	{
		transform.FindChild ("text").GetComponent<TweenScale>().SetOnFinished (OnFinished);
	}

	void OnFinished()
	{
        StartCoroutine(Shake(this.transform));
	}

    public IEnumerator Shake(Transform t)
    {	
		originPosition = t.position;
        // The radius starts at 2.0 and drops 0.1 per frame, about 20 frames. It is never restored,
        // so a later call finds it at or below zero and returns at once. Yielding false waits one
        // frame.
        while(shakeIntensity > 0)
        {
            Position = originPosition + UnityEngine.Random.insideUnitSphere * shakeIntensity;
            Position.z = originPosition.z;

			t.position = Position;
			
			shakeIntensity -= shakeDecay;
            yield return false;
        }
    }
}
