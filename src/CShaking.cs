/*
 * Provides static coroutines for a hit shake and a death animation. Shake runs only while the
 * shared DoEnable flag is false and then sets it, so only one shake runs at a time across all
 * callers. The loop does not clear the flag; ShakeInit in the Type1 health component resets it and
 * the rotation.
 */
using UnityEngine;
using System.Collections;

//플레이어 피격시 찍히는 진동효과
public class CShaking : MonoBehaviour
{
	private static Vector3 originPosition;
	private static Quaternion originRotation;
	private static float shakeDecay = 0.005f;
	private static float shakeIntensity;
	public static bool DoEnable;

	public static IEnumerator Shake(Transform t) // 총을 쏠때마다 상시 진동을 할땐 해당 함수로 바꿔줘아함	
	{		
		if(DoEnable == false)
		{
			DoEnable = true;
			originPosition = t.position;
			originRotation = t.rotation;
			shakeIntensity = 0.05f;

			// Intensity starts at 0.05 and falls 0.005 each frame, so the shake lasts about ten
			// frames.
			while (shakeIntensity > 0.0f)
			{
				t.rotation = new Quaternion(originRotation.x + Random.Range(-shakeIntensity,shakeIntensity) * 0.2f,
											originRotation.y + Random.Range(-shakeIntensity,shakeIntensity) * 0.2f,
											originRotation.z + Random.Range(-shakeIntensity,shakeIntensity) * 0.2f,
											originRotation.w + Random.Range(-shakeIntensity,shakeIntensity) * 0.2f);

				shakeIntensity -= shakeDecay;
				yield return false;
			}
		}
	}

	public static IEnumerator Death(GameObject target) //사망시 진동하는 부분 
	{
		if(target.GetComponent<Animation>() != null)
		{
			Animation anim = target.GetComponent<Animation>();
			anim["Death"].speed = 0.85f;
			anim.Play("Death");
		}

		yield return new WaitForSeconds(3.0f);
	}
}
