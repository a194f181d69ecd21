/*
 * Saves the player's position and rotation as the checkpoint when the player enters this trigger,
 * and shows or hides the sprint log according to create.
 */
using UnityEngine;

public class sprintLogTrigger : MonoBehaviour {
	public GameObject player;
	public GameObject sprintLog;
	private respawn respawnData;
	public bool create;

    void Awake() {
    	respawnData = player.GetComponent<respawn>();
    }
    
    void OnTriggerEnter(Collider hit) {
    	if (hit.gameObject.name == "Main Player") {
    		respawnData.myPosition = player.transform.position;
    		respawnData.rotationData = player.transform.rotation;
    		if (create){ sprintLog.SetActive(true); }
    		else { sprintLog.SetActive(false); }
    	}
    }
}
