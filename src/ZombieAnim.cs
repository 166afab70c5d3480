/*
 * Forwards an integer to the Animator's State parameter; the Animator is fetched in Start.
 */
using UnityEngine;

public class ZombieAnim: MonoBehaviour {

	Animator animator;
	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
	}

	public void SetAni(int state) {
		animator.SetInteger("State", state);
	}
}
