/*
 * Acts as a checkpoint for a group of goblins. When the player enters, each listed goblin that
 * still exists is activated or deactivated according to enableDisable, and the player's current
 * position and rotation become the respawn point. Awake records each goblin's start position so
 * that resetGoblins, which goblinScript calls on respawn, can move them back.
 */
using UnityEngine;

public class goblinTrigger : MonoBehaviour {

	public GameObject[] goblins;
	public bool enableDisable;
	respawn rScript;
	Vector3[] gPositions;

	//disable list of goblins if player hits trigger
	//enable if player does not make it through
	void Awake() {
		rScript = GameObject.Find ("Main Player").GetComponent<respawn>();
		gPositions = new Vector3[goblins.Length];
		for (int i = 0; i < goblins.Length; i++) {
			gPositions[i] = goblins[i].transform.position;
		}
	}

	void OnTriggerEnter(Collider hit) {

		if (hit.gameObject.name == "Main Player") {
			//change active status of each goblin
			for (int i = 0; i < goblins.Length; i++) {
				// Under Unity's object equality, destroyed goblins compare equal to null, so they
				// are skipped here and in resetGoblins.
				if (goblins[i] != null) {
					goblins[i].SetActive(enableDisable);
				}
			}

			//set new player spawn point after trigger
			rScript.myPosition = hit.gameObject.transform.position;
			rScript.rotationData = hit.gameObject.transform.rotation;
		}
	}

	//upon respawn, reset goblin positions
	public void resetGoblins() {
		for (int i = 0; i < goblins.Length; i++) {
			if (goblins[i] != null) {
				goblins[i].transform.position = gPositions[i];
			}
		}
	}
}
