/*
 * Spins the pickup about its local up axis at 150 degrees per second.
 */
using UnityEngine;

public class powerUpScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.up, Time.deltaTime * 150);
	}
}
