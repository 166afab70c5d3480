/*
 * Plays the AK_Wait clip on the attached Animation component once, when the object starts.
 */
using UnityEngine;

public class CGunAnim : MonoBehaviour {

	Animation Anim;
	void Start () 
	{
		Anim = GetComponent<Animation>();
		Anim.Play("AK_Wait");


	}
	
	void Update () {
	
	}
}
