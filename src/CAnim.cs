/*
 * Pressing A sets the Animator's Attack bool and aims its look-at position at Target;
 * OnEventAttackEnd clears the bool again.
 */
using UnityEngine;

public class CAnim : MonoBehaviour 
{
	public Transform Target;
	
	Animator Anim;
	Animation Anims;
	
	void Start () 
	{
		Anim = GetComponent<Animator>();
		Anims = GetComponent<Animation>();
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			Anim.SetBool("Attack",true);
			Anim.SetLookAtPosition(Target.position);
		}
	}
	
	protected void OnEventAttackEnd()
	{
		Anim.SetBool("Attack",false);
	}
}
