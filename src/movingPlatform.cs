/*
 * Moves the platform up along its local up axis for 50 physics steps at 1 unit per second, then
 * down for 50. At each turn there is one step with no movement, where the counter resets and the
 * direction flips.
 */
using UnityEngine;

public class movingPlatform : MonoBehaviour {

	int counter;
	public bool upDown;

	// Use this for initialization
	void Start () {
		upDown = true;
		counter = 0;
	}
	
	void FixedUpdate() {
		if (upDown && counter < 50) {
			counter++;
			transform.Translate(Vector3.up * Time.deltaTime);
		}
		else if (!upDown && counter < 50) {
			counter++;
			transform.Translate(Vector3.down * Time.deltaTime);
		}
		else {
			counter = 0;
			upDown = !upDown;
		}
	}
}
