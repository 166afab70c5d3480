/*
 * Each frame logs whether the agent is on an off-mesh link and sets the destination to target
 * again.
 */
using UnityEngine;

public class CTarget : MonoBehaviour {
	
	public Transform target;
	
	Transform My;
	NavMeshAgent Nav;
	
	Animator Anim;
	
	Vector3 pos;
	
	void Start () {
		
		Anim = GetComponent<Animator>();
		
		
		Nav = GetComponent<NavMeshAgent>();
		
		My = transform;
		
		pos = transform.position;
	}
	
	void Update () {
		
		if( Nav.isOnOffMeshLink)
		{
			Debug.Log("isOnOffMeshLink true");
		}
		else
		{
			Debug.Log("isOnOffMeshLink false");
		}
		
		Nav.SetDestination(target.position);
		
	}
}
