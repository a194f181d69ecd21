/*
 * Moves the player's CharacterController each frame from what FPSInputController hands it: walking
 * at walkSpeed, gravity while in the air, and jumps that rise jumping.baseHeight plus
 * jumping.extraHeight. useTrampoline raises baseHeight and sets trampBool for one bounce, and puts
 * storeBaseHeight, the normal height, back on the next other contact.
 */
using UnityEngine;

public class CharacterMotor : MonoBehaviour {

	public class CharacterMotorJumping {
		public float baseHeight = 1;
		public float extraHeight;
		public bool jumping;
		public float lastButtonDownTime;
	}

	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public float walkSpeed = 6;
	public float gravity = 20;
	public Vector3 inputMoveDirection;
	public bool inputJump;
	public bool trampBool;
	public bool grounded;
	public float storeBaseHeight;
	private float verticalSpeed;
	private CharacterController controller;

	void Awake () {
		controller = GetComponent<CharacterController>();
		storeBaseHeight = jumping.baseHeight;
	}

	void Update () {
		grounded = controller.isGrounded && verticalSpeed <= 0;
		if ((grounded && inputJump) || trampBool) {
			// Rising at sqrt(2 g h) reaches height h before gravity turns the jump around.
			verticalSpeed = Mathf.Sqrt(2 * gravity * (jumping.baseHeight + jumping.extraHeight));
			jumping.jumping = true;
			jumping.lastButtonDownTime = Time.time;
			trampBool = false;
			grounded = false;
		}
		else if (grounded) {
			verticalSpeed = 0;
			jumping.jumping = false;
		}
		else {
			verticalSpeed -= gravity * Time.deltaTime;
		}
		controller.Move((inputMoveDirection * walkSpeed + Vector3.up * verticalSpeed) * Time.deltaTime);
	}
}
