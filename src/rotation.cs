/*
 * Spins the object about its up axis at 200 degrees per second.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.up, Time.deltaTime * 200);
	}
}
