/*
 * Attaches an empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class CGameMoneyAnim : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
