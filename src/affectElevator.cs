/*
 * 
 * This script controls the trigger of the elevator. It waits until the player hits a button
 * to start the elevator. 
 * 
 */

using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// On the player. While the controller touches an elevator, it shows the shared infoText prompt,
/// and a held left mouse button starts the elevator.
/// </summary>
public class affectElevator : MonoBehaviour {
	
    private elevatorScript eleScript;
    private specialElevator spEleScript;
    private UnityEngine.UI.Text eleText;
    /// <summary>
    /// Found once by name in Awake. GameObject.Find only finds active objects, so infoText must be
    /// active when the scene loads.
    /// </summary>
    private GameObject textGO;

    /// <summary>
    /// Remembers that the last contact was an elevator, so the prompt is hidden once, on the first
    /// contact with anything else.
    /// </summary>
    private bool isTouching;

    void Awake() {
        isTouching = false;
        textGO = GameObject.Find("infoText");
        eleText = textGO.GetComponent<UnityEngine.UI.Text>();
    }

    //tells player whether the elevator has power or not.
    void OnControllerColliderHit(ControllerColliderHit hit) {
        if (hit.gameObject.name == "elevator") {
            eleScript = hit.gameObject.GetComponent<elevatorScript>();

            // Both messages share the same Text object, so colour, size and wording are set again
            // on every contact.
            if (eleScript.isEnabled) {
                eleText.color = Color.white;
                eleText.fontSize = 35;
                eleText.text = "Click to start elevator";

                // While the elevator is moving, the prompt is not reactivated.
                if (!eleScript.isMoving) {
                    textGO.SetActive(true);
                }

                //start elevator if key down.
                if (Input.GetKey(KeyCode.Mouse0)) {
                    eleScript.isMoving = true;
                    textGO.SetActive(false);
                }
            }
            else {
                eleText.fontSize = 35;
                eleText.color = Color.red;
                eleText.text = "No power to elevator!";
                textGO.SetActive(true);
            }

            //touching elevator.
            isTouching = true;
        }
        else if (Regex.IsMatch(hit.gameObject.name, "specialElevator[a-zA-Z0-9]$")) {
            spEleScript = hit.gameObject.GetComponent<specialElevator>();

            if (spEleScript.isEnabled) {
                eleText.color = Color.white;
                eleText.fontSize = 35;
                eleText.text = "Click to start elevator";

                if (!spEleScript.isMoving()) {
                    textGO.SetActive(true);
                }

                //start elevator if key down.
                if (Input.GetKey(KeyCode.Mouse0)) {
                    // A click starts the special elevator only when its state is 0, 2, 4 or 6. In
                    // any other state the click is ignored and the prompt stays visible.
                    if ((spEleScript.getState() == 0) || (spEleScript.getState() == 2) || (spEleScript.getState() == 4) || (spEleScript.getState() == 6)) {
                        spEleScript.setMove();

                        textGO.SetActive(false);
                    }
                }
            }
            else {
                eleText.color = Color.red;
                eleText.fontSize = 35;
                eleText.text = "No power to elevator!";
                textGO.SetActive(true);
            }

            //touching elevator.
            isTouching = true;
        }
        else {
            //stop touching elevator.
            if (isTouching) {
                isTouching = false;
                textGO.SetActive(false);
            }
        }
    }
}
