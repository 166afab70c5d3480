using UnityEngine;

/// <summary>
/// Stores the NavMeshAgent on Start. Update does nothing.
/// </summary>
public class CZombieAI : MonoBehaviour {
	
	Transform Target;
	NavMeshAgent NavMesh;
	// Use this for initialization
	void Start () {
		
		NavMesh = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
