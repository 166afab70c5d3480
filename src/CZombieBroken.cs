/*
 * After Awake it waits 4.5 s. If an object named "effect" exists, it moves this object under that
 * object and deactivates it; otherwise it stays active where it is.
 */
using UnityEngine;
using System.Collections;

public class CZombieBroken : MonoBehaviour {
	// Use this for initialization
	void Awake ()
	{
		gameObject.SetActive (true);	
		StartCoroutine("DoDisable");
	}
	IEnumerator DoDisable()
	{
		yield return new WaitForSeconds(4.5f);
		if(GameObject.Find ("effect") != null)
		{
			gameObject.transform.parent = GameObject.Find ("effect").transform;			
			gameObject.SetActive (false);
		}

	}
}
