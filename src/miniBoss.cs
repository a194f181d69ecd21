/*
 * A mini boss that turns to face the player and is stunned for 7 s whenever a collider enters its
 * trigger. During the stun the laser object is switched off; on resume it is reactivated and
 * passed back through laser.reset. Once its MBWeakPoint's hitPoints drop to 0, the boss shrinks
 * over ten frames, awards 250 points and destroys itself. After that, laser and openSewer see boss
 * as null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class miniBoss : MonoBehaviour {

	public GameObject player;
	respawn rScript;

	bool stunned;

	//weakpoint access and detection
	public GameObject weakPoint;
	MBWeakPoint wpScript;

	//laser access
	public GameObject laser;
	laser lScript;

	// Use this for initialization
	void Awake () {
		stunned = false;
		wpScript = weakPoint.GetComponent<MBWeakPoint>();
		lScript = laser.GetComponent<laser>();

		rScript = player.GetComponent<respawn>();
	}

	void Update() {
		//track player
		if (!stunned) {
			// Lerping by 0.25 each frame closes a quarter of the remaining angle, so the turn rate
			// depends on frame rate.
			transform.rotation = Quaternion.Lerp(transform.rotation, 
			                                      Quaternion.LookRotation(player.transform.position - transform.position), 0.25f);
		}

		if (wpScript.hitPoints <= 0) {
			StartCoroutine ("Die");
			enabled = false;
		}

	}

	//weakpoint hit, disable laser and turn off for 7s
	void OnTriggerEnter() {
		stunned = true;
		laser.SetActive(false);
		CancelInvoke ("resume");
		Invoke ("resume", 7);
	}

	void resume() {
		laser.SetActive(true);
		stunned = false;
		lScript.reset();
	}

	IEnumerator Die() {
		int i = 10;

		while (i > 0) {
			transform.localScale = transform.localScale * 0.1f * i;
			yield return null;
			i--;
		}

		rScript.addPoints(250);
		DestroyObject(gameObject);
	}
}
