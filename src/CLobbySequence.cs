/*
 * Unity component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class CLobbySequence : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}
}
