/*
 * Switches a set of objects on or off, as enableDisable says, when the player enters this trigger,
 * and skips entries that are null.
 */
using UnityEngine;

public class spawnObject : MonoBehaviour {
	public GameObject[] objects;
	private Vector3[] positions;
	public bool enableDisable;
	
	void Awake(){
		positions = new Vector3[objects.Length];
		for (int i = 0; i < objects.Length; i++){
			if (objects[i] != null){
				positions[i] = objects[i].transform.position;
			}
		}
	}

	void OnTriggerEnter(Collider hit) {
        if (hit.gameObject.name == "Main Player") {
        	for (int i = 0; i < objects.Length; i++){
        		if (objects[i] != null){
        			objects[i].SetActive(enableDisable);
        		}
        	}
        }
    }
}
