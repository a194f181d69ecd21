/*
 * 
 * This script allows the player to read/close the letter depending on whether he is near
 * the mailbox entrance to the sewer.
 * 
 */

using UnityEngine;

/// <summary>
/// Trigger volume by the mailbox. While the player is inside it shows a read prompt, switches to
/// the letter text while Interact is held, and restores the prompt on exit.
/// </summary>
public class allowLetter : MonoBehaviour {
	
    public GameObject letterText;
    private GUIText theText;

    void Awake() {
        // letterText must carry a GUIText. The same component shows both the short prompt and the
        // full letter.
        theText = letterText.GetComponent<GUIText>();
    }

    void OnTriggerStay(Collider hit) {
        //if hit, set the letter prompt to on.
        //set the text to the GUI objects.
        if (hit.gameObject.name == "Main Player") {
            // OnTriggerStay runs every physics step while the player is inside, so the prompt is
            // switched on again continually.
            letterText.SetActive(true);
            
            // GetButton is true while the button is held. After release the letter text stays,
            // because nothing resets it until the exit callback runs.
            if (Input.GetButton("Interact")) {
                theText.fontSize = 15;
                theText.anchor = TextAnchor.UpperCenter;
                // The letter is anchored at the top centre and raised 200 pixels. OnTriggerExit
                // undoes both changes.
                theText.pixelOffset = new Vector2(0, 200);
                theText.text = "Dear Adventurer\n\n"
                                + "\t\t\t\tI know you may be confused about why\n"
                                + "you are here... Don't worry - the answers\n"
                                + "will come in time. In the meanwhile, I have\n"
                                + "left some EQUIPMENT that will aid you on\n"
                                + "your journey. Follow the shore clockwise\n"
                                + "to the LIGHTHOUSE, but keep in mind that\n"
                                + "there are perils that await you along\n"
                                + "the way.\n\n"
                                + "May you travel QUICKLY and safely, and that\n"
                                + "your sojourn on this godforsaken island\n"
                                + "ends swiftly.\n\n"
                                + "Sincerely,\n"
                                + "A Concerned Overseer\n\n"
                                +"-P.S. The secret order is A, D, B, C";
            }
        }
    }

    //turn the prompt off and set the label back after you leave.
    void OnTriggerExit() {
        // OnTriggerExit takes no collider, so any collider leaving the volume resets the prompt,
        // not just the player. It restores font size 30, centre anchor, zero offset and the short
        // prompt.
        letterText.SetActive(false);
        theText.fontSize = 30;
        theText.pixelOffset = new Vector2(0, 0);
        theText.anchor = TextAnchor.MiddleCenter;
        theText.text = "Click to read letter";
    }
}
