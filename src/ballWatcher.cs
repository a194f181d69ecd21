/*
 * 
 * This script determines whether both spheres are in the containers and
 * opens the pathway across. If accomplished, it kills the objects for the
 * challenge. Also, it plays a sound and adds points.
 * 
 */

using UnityEngine;

/// <summary>
/// Each fixed step it polls both containers. Once both hold a sphere, it awards 50 points and
/// chimes once, swings both gates for 110 fixed steps, and then destroys the containers and itself.
/// </summary>
public class ballWatcher : MonoBehaviour {

    public GameObject container1;
    public GameObject container2;
    public GameObject gate1;
    public GameObject gate2;

    private ballContainer bcScript1;
    private ballContainer bcScript2;

    private int count;
    private bool toSwing;

    private AudioSource chime;
    private bool shouldPlay;

    private respawn rScript;

	// Use this for initialization
	void Start () {
        bcScript1 = container1.GetComponent<ballContainer>();
        bcScript2 = container2.GetComponent<ballContainer>();

        chime = GetComponent<AudioSource>();
        count = 0;
        shouldPlay = true;
        toSwing = false;
        rScript = GameObject.Find("Main Player").GetComponent<respawn>();
	}
	
	void FixedUpdate () {
	    if (bcScript1.ballIn && bcScript2.ballIn) {
            // toSwing is never cleared, so the gates keep opening even if a sphere later leaves.
            toSwing = true;

            if (shouldPlay) {
                rScript.addPoints(50);
                chime.Play();
                shouldPlay = false;
            }
        }

        if (toSwing && count < 110) {
            // Inside FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s each step turns 1°,
            // so 110 steps open the gates about 110°.
            gate1.transform.Rotate(Vector3.down, Time.deltaTime * 50.0f);
            gate2.transform.Rotate(Vector3.down, Time.deltaTime * 50.0f);
            count++;
        }
        else if (count == 110) {
            // count stays at 110, so this branch queues another killStuff on every fixed step. The
            // first call, 2 s later, destroys everything, including this script.
            Invoke("killStuff", 2f);
        }
	}

    private void killStuff() {
        Destroy(container1);
        Destroy(container2);
        Destroy(this.gameObject);
    }
}
