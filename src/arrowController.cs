/*
 * 
 * This script stipulates the parameters under which an arrow is allowed to fire. The arrows list
 * must contain all references to all the arrows in scene.
 * 
 */

using UnityEngine;

/// <summary>
/// Each frame it reads the Fire button and hands the shot to the first idle arrow in the pool. A
/// 0.2 s cooldown limits it to one shot per interval.
/// </summary>
public class arrowController : MonoBehaviour {

    /// <summary>
    /// The pool of arrows. Each one needs an arrowScript, and Start fills ascript in the same
    /// order, so index i refers to the same arrow in both arrays.
    /// </summary>
    public GameObject[] arrows;

    /// <summary>
    /// False during the 0.2 s cooldown set after each firing attempt.
    /// </summary>
    private bool canFire;
    //in non-rapid fire mode, the mouse must be let up before another
    //arrow can fire.
    private bool shouldFire;
    private arrowScript[] ascript;
    public bool rapidFire;

    void Start() {
        shouldFire = true;
        canFire = true;

        ascript = new arrowScript[arrows.Length];
        for (int i = 0; i < arrows.Length; i++)
            ascript[i] = arrows[i].GetComponent<arrowScript>();
    }

	// Update is called once per frame
	private void Update () {
        if (Input.GetButton("Fire") && canFire) {
            if (rapidFire) {
                bool stopSearch = false;

                // Picks the lowest-index arrow in state 0. The search stops there even if setFire
                // refuses, for example when that arrow rests within 2 units of the player, so that
                // press fires nothing. If every arrow is busy, the cooldown still applies.
                for (int i = 0; i < ascript.Length && !stopSearch; i++) {
                    if (ascript[i].getState() == 0) {
                        ascript[i].setFire();
                        stopSearch = true;
                    }
                }

                canFire = false;
                Invoke("enableFire", .2f);
            }
            else if (!rapidFire && shouldFire) {
                bool stopSearch = false;

                for (int i = 0; i < ascript.Length && !stopSearch; i++) {
                    // Non-rapid mode also skips arrows whose GameObject is inactive.
                    if (arrows[i].activeSelf) {
                        if (ascript[i].getState() == 0) {
                            ascript[i].setFire();
                            stopSearch = true;
                        }
                    }
                }

                canFire = false;
                Invoke("enableFire", .2f);
                // Stays false until a frame sees Fire released after the cooldown. Only then can
                // the next press shoot.
                shouldFire = false;
            }
        }
        else if (!Input.GetButton("Fire") && canFire) {
                if (!rapidFire) {
                    shouldFire = true;
                }
        }
	}

    private void enableFire() {
        canFire = true;
    }
}
