/*
 * Makes the player controller jump to base height 30 on trampoline contact and restores its stored
 * height on any other contact.
 */
using UnityEngine;

public class useTrampoline : MonoBehaviour {
	CharacterMotor cm;
	
	void Awake () {
		cm=GetComponent<CharacterMotor>();
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (hit.gameObject.name=="trampoline" && !cm.grounded) {
			// Example: a player at y 10 bounces off a trampoline at y 6, since 6 is below 7.
			if (hit.gameObject.transform.position.y < (transform.position.y-3)) {
				cm.inputJump=true;
				cm.trampBool=true;
				cm.jumping.baseHeight=30;
				cm.jumping.jumping=true;
				cm.jumping.lastButtonDownTime=Time.time;
			}
		}
		if (hit.gameObject.name!="trampoline") {
			cm.jumping.baseHeight=cm.storeBaseHeight;
		}
	}
}
