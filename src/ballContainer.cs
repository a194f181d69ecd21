/*
 * 
 * This script determines whether a container holds a sphere
 * and sets the state for the ballwatcher object accordingly.
 * 
 */

using UnityEngine;

/// <summary>
/// Trigger flag that ballWatcher polls. It is true while an object named metalSphere is inside.
/// </summary>
public class ballContainer : MonoBehaviour {
	
	public bool ballIn;
	
	// Use this for initialization
	void Start () {
        ballIn = false;
	}
	
	void OnTriggerEnter(Collider col) {
        if (col.gameObject.name == "metalSphere") {
            ballIn = true;
        }
	}

    /// <summary>
    /// Any metalSphere leaving clears the flag. If two spheres were inside and one leaves, the
    /// container reads as empty.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (col.gameObject.name == "metalSphere") {
            ballIn = false;
        }
    }
}
