/*
 * 
 * This script is attached to the button mechanism object to determine which button to trigger
 * when collided with. It requires references to the individual buttons to trigger them. This
 * also handles the trigger of the metalSphere to the button to move upwards to the sphere container.
 * 
 */

using UnityEngine;

/// <summary>
/// Sits on the player's controller and turns controller collisions into button presses or pushes on
/// the metal sphere.
/// </summary>
public class affectButton : MonoBehaviour {
	
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;

    private buttonBehavior bBehavior1;
    private buttonBehavior bBehavior2;
    private buttonBehavior bBehavior3;
    private buttonBehavior bBehavior4;

    /// <summary>
    /// Each btn field must hold an object with a buttonBehavior. The lookup is done once, here.
    /// </summary>
    void Awake() {
        bBehavior1 = btn1.GetComponent<buttonBehavior>();
        bBehavior2 = btn2.GetComponent<buttonBehavior>();
        bBehavior3 = btn3.GetComponent<buttonBehavior>();
        bBehavior4 = btn4.GetComponent<buttonBehavior>();
    }

    //determines which button to trigger (if not above/already down) with proper identity.
    private void OnControllerColliderHit(ControllerColliderHit hit) {
        // A press is requested only when the button is up and not already rising.
        // buttonBehavior.FixedUpdate then consumes toDepress over 20 fixed steps. The pairing of
        // "1Btn" with btn1 depends only on how the scene objects are named.
        if (hit.gameObject.name == "1Btn" && !bBehavior1.amIDown && !bBehavior1.toReturn) {
            bBehavior1.toDepress = true;
        }
        else if (hit.gameObject.name == "2Btn" && !bBehavior2.amIDown && !bBehavior2.toReturn) {
            bBehavior2.toDepress = true;
        }
        else if (hit.gameObject.name == "3Btn" && !bBehavior3.amIDown && !bBehavior3.toReturn) {
            bBehavior3.toDepress = true;
        }
        else if (hit.gameObject.name == "4Btn" && !bBehavior4.amIDown && !bBehavior4.toReturn) {
            bBehavior4.toDepress = true;
        }
        else if (hit.gameObject.name == "metalSphere") {
            // The force vector points from this object to the sphere, so the sphere is pushed away
            // from the player. The vector is not normalized, so a larger offset gives a stronger
            // push.
            hit.gameObject.GetComponent<pushSphere>().applyForce(hit.transform.position - transform.position);
        }
    }

}
