/*
 * Records the log's start position and rotation when it first wakes, so that logTrigger can put it
 * back, and takes the log out of play once it has fallen onto something.
 */
using UnityEngine;

public class fallLogScript : MonoBehaviour {
	public Vector3 initPos;
	public Quaternion initRotation;

	void Awake () {
		initPos = transform.position;
		initRotation = transform.rotation;
	}

	void OnCollisionEnter () {
		gameObject.SetActive(false);
	}
}
