/*
 * A platform that stands still until a puzzle sets isEnabled. From then on it moves along its own
 * forward axis for steps physics steps at speed units per second, then back for as many, and at
 * each turn spends one step resetting the counter and flipping the direction.
 */
using UnityEngine;

public class crossPlatformScript : MonoBehaviour {

	public bool isEnabled;
	public int steps;
	public float speed;
	int counter;
	bool outward = true;

	void FixedUpdate() {
		if (isEnabled && outward && counter < steps) {
			counter++;
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		else if (isEnabled && !outward && counter < steps) {
			counter++;
			transform.Translate(Vector3.back * Time.deltaTime * speed);
		}
		else if (isEnabled) {
			counter = 0;
			outward = !outward;
		}
	}
}
