/*
 * When the player enters, tells the linked elevatorScript to apply its low override if identity is
 * 0, or its high override for any other value.
 */
using UnityEngine;

public class normEleTrigger : MonoBehaviour {

	public GameObject elevator;
	elevatorScript eleScript;
	public int identity;

	// Use this for initialization
	void Start () {
		eleScript = elevator.GetComponent<elevatorScript>();
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name == "Main Player") {
			if (identity == 0) {
				eleScript.setLowOverride();
			}
			else {
				eleScript.setHighOverride();
			}
		}
	}
}
