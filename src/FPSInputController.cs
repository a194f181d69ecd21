/*
 * Reads the player's input each frame and hands it to the CharacterMotor on the same object: the
 * Horizontal and Vertical axes walk, holding LeftShift runs once canRun is set, and Jump jumps,
 * higher once wingShoes is set. menus freezes it through setPaused while a menu is up.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour {
	public bool wingShoes;
	public bool canRun;
	public float runMultiplier = 2;
	public float wingShoesHeight = 2;
	private bool paused;
	private CharacterMotor motor;

	void Awake () {
		motor = GetComponent<CharacterMotor>();
	}

	public void setPaused(bool pause) {
		paused = pause;
	}

	void Update () {
		if (paused) {
			motor.inputMoveDirection = Vector3.zero;
			motor.inputJump = false;
		}
		else {
			Vector3 direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			if (canRun && Input.GetKey(KeyCode.LeftShift)) {
				direction = direction * runMultiplier;
			}
			motor.inputMoveDirection = transform.rotation * direction;
			motor.inputJump = Input.GetButton("Jump");
			if (wingShoes) {
				motor.jumping.extraHeight = wingShoesHeight;
			}
		}
	}
}
