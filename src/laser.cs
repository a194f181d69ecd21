/*
 * A boss laser shot that fires toward the player, triggers the player's respawn on contact, and is
 * sent back to the boss. reset places it 2 units below the boss, aims it at the player, turns its
 * collider on after 0.25 s and schedules another reset after 3 s. As a result it refires every 3 s
 * until it hits something. Update destroys the shot once the boss is gone.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class laser : MonoBehaviour {

	public GameObject boss;
	public GameObject player;
	respawn rScript;

	BoxCollider myBC;
	bool fire;
	AudioSource laze;
	// Use this for initialization
	void Awake () {
		myBC = GetComponent<BoxCollider>();
		fire = true;
		// The collider stays off until enableBC runs, 1 s after Awake.
		myBC.enabled = false;

		rScript = player.GetComponent<respawn>();

		Invoke ("enableBC", 1);

		laze = GetComponent<AudioSource>();
		laze.enabled = true;
	}

	void Update() {
		if (boss != null) {
			if (fire) {
				// fire limits the push to a single frame per shot; only reset sets it again.
				rigidbody.AddForce(transform.forward * 2000);
				fire = false;
			}
		}
		else {
			DestroyObject(gameObject);
		}
	}

	//fires laser forward, upon collision disables collision and reenables after .25s
	void OnCollisionEnter(Collision col) {
		// Collisions with the boss's own parts are ignored: names ending in MiniBoss plus one
		// letter or digit, or named weakPoint.
		if(!Regex.IsMatch(col.gameObject.name, @"MiniBoss[a-zA-Z0-9]$") && col.gameObject.name != "weakPoint") {
			CancelInvoke("enableBC");
			CancelInvoke ("reset");
			if (col.gameObject == player) {
				rScript.toRespawn = true;
			}
			reset();
		}

	}

	void enableBC() {
		myBC.enabled = true;
	}

	public void reset() {
		CancelInvoke("enableBC");
		CancelInvoke ("reset");
		// The sound plays only while the object is active. miniBoss deactivates the laser during a
		// stun and reactivates it before calling reset.
		if (gameObject.activeSelf) {
			laze.Play();
		}
		myBC.enabled = false;

		if (boss != null) {
			gameObject.transform.position = boss.transform.position + new Vector3(0,-2,0);
		}

		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		gameObject.transform.LookAt(player.transform);
		Invoke ("enableBC", .25f);
		Invoke ("reset", 3);
		fire = true;
	}
}
