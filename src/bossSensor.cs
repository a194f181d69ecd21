/*
 * 
 * This script is located in the two corridors that pertain to the boss. It defines
 * the variables (X,0) or (Y,1) alond with a number 0-2 that determines which
 * side of the path it's on. So: X, 2 represents the bottom right corner, while
 * X, 0 represents the top right corner.
 * 
 * Normal Diagram from a birds eye - the UP arrow reps the forward direction of the player
 * and the box represents the group of objects that pertain to one corridor:
 * 
 *   0 1 2
 *  _________
 * ^|_|_|_|_|
 * |  _|_|_  |
 * |  2 1 0  |
 * |    ^    |
 * |____|____|
 * 
 */

using UnityEngine;

/// <summary>
/// Trigger tile in a boss corridor. When the player enters, it reports this tile's (XOrY, num) pair
/// to finalBoss.
/// </summary>
public class bossSensor : MonoBehaviour {
	
    private finalBoss fbScript;

    //identifies where this structure is
    public bool XOrY;
    public int num;

    void Awake() {
        fbScript = GameObject.Find("FinalBossParent").GetComponent<finalBoss>();
    }

    void OnTriggerEnter(Collider col) {
        // Only the object named Main Player triggers a report, and it fires once per entry.
        if (col.gameObject.name == "Main Player") {
            fbScript.getReport(XOrY, num);
        }
    }
}
