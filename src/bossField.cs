/*
 * 
 * This script handles the state of the bossFields and changes their properties
 * based on the state and whether or not certain weakpoints have been hit.
 * 
 */

using UnityEngine;

/// <summary>
/// Spinning protective field for the final boss. Its state (0 to 3) selects which target array, A
/// to D, must be completely destroyed before the field is hidden and made passable. Each
/// advanceState call from a final-boss weak point activates the next wave and shows the field
/// again.
/// </summary>
public class bossField : MonoBehaviour {

    private int state;
    /// <summary>
    /// Each array needs at least four entries, and only the first four are checked. A destroyed
    /// Unity object compares equal to null, which is how a killed target is detected.
    /// </summary>
    public GameObject[] Atargets;
    public GameObject[] Btargets;
    public GameObject[] Ctargets;
    public GameObject[] Dtargets;

    private MeshRenderer myMR;
    private SphereCollider mySC;


    void Awake() {
        myMR = GetComponent<MeshRenderer>();
        mySC = GetComponent<SphereCollider>();

        state = 0;
    }

	// Update is called once per frame
	void Update () {
        // Spins at 200 degrees per second around the vertical axis.
        transform.Rotate(Vector3.up, Time.deltaTime * 200);

        //if state is 0 and targets in state A have all been killed, make field unwalkable
        //and invisible.
        if (state == 0) {
            // Once all four targets of the current wave are gone, the renderer and collider are
            // turned off. Only advanceState turns them back on.
            if (Atargets[0] == null && Atargets[1] == null
                && Atargets[2] == null && Atargets[3] == null) {
                    myMR.enabled = false;
                    mySC.enabled = false;
            }
        }
        else if (state == 1) {
            if (Btargets[0] == null && Btargets[1] == null
                && Btargets[2] == null && Btargets[3] == null) {
                    myMR.enabled = false;
                    mySC.enabled = false;
            }
        }
        else if (state == 2) {
            if (Ctargets[0] == null && Ctargets[1] == null
                && Ctargets[2] == null && Ctargets[3] == null) {
                    myMR.enabled = false;
                    mySC.enabled = false;
            }
        }
        else if (state == 3) {
            if (Dtargets[0] == null && Dtargets[1] == null
                && Dtargets[2] == null && Dtargets[3] == null) {
                    myMR.enabled = false;
                    mySC.enabled = false;
            }
        }
	}

    //for use with the boss weak points. Advances the state.
    public void advanceState() {
        // Example: a hit in state 0 activates the four B targets, shows the field, and sets the
        // state to 1. From state 3 onward the call only increments the state. No Update branch
        // matches state 4 or higher, so the field is left as it was.
        if (state == 0 || state == 1 || state == 2) {
            for (int i = 0; i < 4; i++) {
                if (state == 0) {
                    Btargets[i].SetActive(true);
                }
                else if (state == 1) {
                    Ctargets[i].SetActive(true);
                }
                else {
                    Dtargets[i].SetActive(true);
                }
            }

            myMR.enabled = true;
            mySC.enabled = true;
        }

        state++;
    }

}
