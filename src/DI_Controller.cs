/*
 * Moves a CharacterController from the horizontal and vertical input axes relative to its facing,
 * with a jump button and constant gravity.
 */
using UnityEngine;

public class DI_Controller :MonoBehaviour
{


	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;

	private Vector3 moveDirection = Vector3.zero;

	
	// Update is called once per frame
	void Update(){
		
		CharacterController controller = GetComponent<CharacterController>();
		// Input is read only when grounded, so in the air the last horizontal velocity is kept.
		if (controller.isGrounded) {
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis ("Vertical"));
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
			if (Input.GetButton ("Jump"))
				moveDirection.y = jumpSpeed;
			
		}
		
		// Gravity builds up every frame; with 20 at 50 fps the vertical speed falls by 0.4 per
		// frame.
		moveDirection.y -= gravity * Time.deltaTime;
		// Multiplying the velocity by deltaTime turns it into this frame's displacement.
		controller.Move(moveDirection * Time.deltaTime);
	}



}
