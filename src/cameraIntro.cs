/*
 * 
 * This script for the camera is used in the beginning of the game to determine
 * the point of view of the player. It pans involuntarily from the letter to the
 * first person perspective of the player.
 * 
 */

using UnityEngine;

/// <summary>
/// After startIntro is called, it eases the camera toward a point 1.5 above the player and toward
/// the player's facing for about 3 s. It then snaps into place, turns both MouseLook components on,
/// and disables itself.
/// </summary>
public class cameraIntro : MonoBehaviour {
	
    //mouse draggers
    private MouseLook m1;
    private MouseLook m2;

    private GameObject player;

    //direction of player.
    private Quaternion pDirection;

    private bool shouldStart;
    private bool done;

    public void startIntro() {
        shouldStart = true;
    }

    void Awake() {
        //initialize stuff.
        player = GameObject.Find("Main Player");
        m1 = GetComponent<MouseLook>();
        m2 = player.GetComponent<MouseLook>();

        // Captured once in Awake, so the pan aims at the player's facing at load time, not at the
        // moment the pan starts.
        pDirection = Quaternion.LookRotation(player.transform.forward, Vector3.up);
        done = false;
    }

    void Update() {
        //if the letter has been closed, reposition the camera roughly, until the done bool
        //is true. Then snap into place. The script is then disabled.
        if (shouldStart) {
            if (!done) {
                // Each frame closes 4% of the remaining gap, so the pan speed depends on frame
                // rate.
                transform.position = Vector3.Lerp(transform.position, player.transform.position + new Vector3(0, 1.5f, 0), .04f);
                transform.rotation = Quaternion.Lerp(transform.rotation, pDirection, Time.deltaTime * 2.0f);
                // Queued every frame. The first setSnap runs about 3 s after the pan starts, and
                // the snap branch cancels the rest.
                Invoke("setSnap", 3f);
            }
            else {
                CancelInvoke();
                transform.position = player.transform.position + new Vector3(0, 1.5f, 0);
                transform.rotation = pDirection;
                m1.enabled = true;
                m2.enabled = true;
                // The camera's and the player's mouse look are switched on here. This script never
                // turns them off.
                this.enabled = false;
            }
        }
    }

    private void setSnap() {
        done = true;
    }
}
