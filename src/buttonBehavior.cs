/*
 * 
 * This script defines the property and motion of the physics buttons (move down)
 * It is controlled completely by the affectButton script.
 * 
 */

using UnityEngine;

/// <summary>
/// Physical button driven by flags. toDepress lowers it and toReturn raises it, each over 20 fixed
/// steps, and then amIDown records the final position.
/// </summary>
public class buttonBehavior : MonoBehaviour {
	
	//defines the green block in middle of button.
    public int myIdentity;
    public bool toDepress;
    public bool toReturn;
    public bool amIDown;

    //keeps track of count of movements on Y-axis (Translation)
    private int count;

    //length of each movement
    private int moveCounter = 20;

    //on toDepress and toReturn being true, the buttons go down/up. 
    void depress() {
        // In FixedUpdate, deltaTime is the fixed step. At 0.02 s, 20 steps move the button 0.4
        // units.
        transform.Translate(Vector3.down * Time.deltaTime);
    }

    void returnFromDown() {
        transform.Translate(Vector3.up * Time.deltaTime);
    }

	void FixedUpdate () {
        if (toDepress && count < moveCounter && !amIDown) {
            depress();
            count++;
        }       
        else if (toReturn && count < moveCounter && amIDown && !toDepress) {
            returnFromDown();
            count++;
        }
        else if (count == moveCounter && toDepress) {
            toDepress = false;
            count = 0;
            amIDown = true;
        }
        else if (count == moveCounter && toReturn) {
            toReturn = false;
            count = 0;
            amIDown = false;
        }
	}
}
