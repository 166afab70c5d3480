/*
 * Component whose Start and Update callbacks are empty, adding no behaviour.
 */
using UnityEngine;

public class CLanguageLabel : MonoBehaviour {

	void Start () {
	    
	}
	
	void Update () {
	
	}
}
