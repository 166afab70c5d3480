/*
 * Holds one protected handler method, which has an empty body.
 */
using UnityEngine;

public class CZombieAnimEvent : MonoBehaviour {

	
	protected void OnEventArger()
	{
	}
	
	
}
