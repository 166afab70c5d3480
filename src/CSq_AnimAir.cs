/*
 * Runs an air strike on a fixed schedule from Start: aircraft sound at 0.1 s, then the explosion
 * sound and a shake of "player" at 7.5 s, then deactivation at 9.5 s.
 */
using UnityEngine;
/// <summary>
/// 에어스트라이크 플레이
/// </summary>
public class CSq_AnimAir : MonoBehaviour
{
	public AudioSource Impact_explosion;
	public AudioSource Impact_Air;

	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		Invoke("AirPlay",0.1f);
		Invoke("ExplosionPlay",7.5f);
		Invoke("Disalbe",9.5f);
	}

	void AirPlay()
	{
		Impact_Air.Play();
	}
	void ExplosionPlay()
	{
		Impact_explosion.Play();
		StartCoroutine(CShaking.Shake(GameObject.Find("player").transform));
	}

	void Disalbe()
	{
		gameObject.SetActive(false);
	}
}
