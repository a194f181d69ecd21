/*
 * Makes the player's current position the checkpoint when they enter this trigger, leaving the
 * stored rotation unchanged.
 */
using UnityEngine;

public class setRespawnPoint : MonoBehaviour {

	private respawn rScript;
    void OnTriggerEnter(Collider hit) {
        if (hit.gameObject.name == "Main Player") {
        	rScript = hit.gameObject.GetComponent<respawn>();
        	rScript.myPosition = hit.gameObject.transform.position;
        	
        }
    }

}
