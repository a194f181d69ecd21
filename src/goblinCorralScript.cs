/*
 * Counts colliders named with a goblin prefix inside this trigger. isGood is true only while that
 * count equals numGoblins: with numGoblins 3 it turns true when the third goblin enters and false
 * again when one leaves.
 */
using UnityEngine;

public class goblinCorralScript : MonoBehaviour {

	public int numGoblins;
	public bool isGood;
	int numHit;

	// Use this for initialization
	void Start () {
		isGood = false;
		numHit = 0;
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.StartsWith ("goblin")) {
			numHit++;
			if (numHit == numGoblins) {
				isGood = true;
			}
			else {
				isGood = false;
			}
		}
	}

	void OnTriggerExit(Collider col) {
		if (col.gameObject.name.StartsWith ("goblin")) {
			numHit--;
			if (numHit == numGoblins) {
				isGood = true;
			}
			else {
				isGood = false;
			}
		}
	}
}
