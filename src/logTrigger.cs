/*
 * When the player enters and the log is inactive, reactivates the log at the position and rotation
 * stored in its fallLogScript and clears its velocities, so it falls again from rest.
 */
using UnityEngine;

public class logTrigger : MonoBehaviour {

	public GameObject log;
	fallLogScript fls;
	Rigidbody logRB;

	void Awake() {
		logRB = log.GetComponent<Rigidbody>();
		fls = log.GetComponent<fallLogScript>();
	}

	void OnTriggerEnter(Collider hit) {

		if (hit.gameObject.name == "Main Player" && !log.activeSelf) {
			log.SetActive(true);
			log.transform.position = fls.initPos;
			log.transform.rotation = fls.initRotation;
			logRB.velocity = Vector3.zero;
			logRB.angularVelocity = Vector3.zero;
		}

	}
}
