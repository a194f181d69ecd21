/*
 * 
 * This script determines the state and whether or not all the buttons need to
 * be pushed in the right order. If not, then they reset and the state is set to 0.
 * 
 */

using UnityEngine;

/// <summary>
/// Watches four buttons for the press order 1, 2, 3, 4, with state counting correct presses. A
/// wrong press sends the pressed buttons back up and resets to 0. After the fourth press it enables
/// ten platforms, plays crank and chime, adds 20 points, and disables itself.
/// </summary>
public class buttonObserver : MonoBehaviour {

    //play the cranking noises and chiming noises
    public AudioSource myAudio;
    public AudioSource chime;

    //reference buttons
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;

    //metallic platforms to enable.
    public GameObject mp1;
    public GameObject mp2;
    public GameObject mp3;
    public GameObject mp4;
    public GameObject mp5;
    public GameObject mp6;
    public GameObject mp7;
    public GameObject mp8;
    public GameObject mp9;
    public GameObject mp10;

    //state
    private int state;

    
    //references to bbehaviors
    private buttonBehavior bBehavior1;
    private buttonBehavior bBehavior2;
    private buttonBehavior bBehavior3;
    private buttonBehavior bBehavior4;

    //references to the platforms
    private crossPlatformScript cps1;
    private crossPlatformScript cps2;
    private crossPlatformScript cps3;
    private crossPlatformScript cps4;
    private crossPlatformScript cps5;
    private crossPlatformScript cps6;
    private crossPlatformScript cps7;
    private crossPlatformScript cps8;
    private crossPlatformScript cps9;
    private crossPlatformScript cps10;

    //for points.
    private buttonObserver thisScript;
    private respawn rScript;

    void Awake() {
        //intialize much stuff.
        bBehavior1 = btn1.GetComponent<buttonBehavior>();
        bBehavior2 = btn2.GetComponent<buttonBehavior>();
        bBehavior3 = btn3.GetComponent<buttonBehavior>();
        bBehavior4 = btn4.GetComponent<buttonBehavior>();
        cps1 = mp1.GetComponent<crossPlatformScript>();
        cps2 = mp2.GetComponent<crossPlatformScript>();
        cps3 = mp3.GetComponent<crossPlatformScript>();
        cps4 = mp4.GetComponent<crossPlatformScript>();
        cps5 = mp5.GetComponent<crossPlatformScript>();
        cps6 = mp6.GetComponent<crossPlatformScript>();
        cps7 = mp7.GetComponent<crossPlatformScript>();
        cps8 = mp8.GetComponent<crossPlatformScript>();
        cps9 = mp9.GetComponent<crossPlatformScript>();
        cps10 = mp10.GetComponent<crossPlatformScript>();

        state = 0;
        // Overrides the inspector fields. The first AudioSource is the cranking sound and the
        // second is the chime, so the object needs both, in that order.
        myAudio = GetComponents<AudioSource>()[0];
        // The cranking source stays disabled until the puzzle is solved.
        myAudio.enabled = false;

        chime = GetComponents<AudioSource>()[1];

        // This is this very component, so disabling it stops Update and the reward runs only once.
        thisScript = GetComponent<buttonObserver>();
        rScript = GameObject.Find("Main Player").GetComponent<respawn>();
    }

    //0 - all up, 3 - done
    //resets when the player hits the wrong button.
    //after any button hit, trigger it back up.
    private void Update () {

        // State 0 advances when button 1 is down and no other button is rising. This keeps a
        // button 1 that is still down only because it is returning, together with a wrong button,
        // from counting as a fresh press. Any other button pressed first is sent back up.
        if (state == 0) {
            if (bBehavior1.amIDown && !(bBehavior2.toReturn)
                && !(bBehavior3.toReturn) && !(bBehavior4.toReturn) ){
                    state++;
            }
            else if (bBehavior2.amIDown) {
                bBehavior2.toReturn = true;
            }
            else if (bBehavior3.amIDown) {
                bBehavior3.toReturn = true;
            }
            else if (bBehavior4.amIDown) {
                bBehavior4.toReturn = true;
            }
        }
        else if (state == 1) {
            // State 1 needs button 2 next. A press of 3 or 4 raises that button and button 1 and
            // resets to 0. Button 1 cannot be pressed again while down, because affectButton
            // ignores down buttons.
            if (bBehavior2.amIDown && !(bBehavior3.toReturn)
                && !(bBehavior4.toReturn)) {
                    state++;
            }
            else if (bBehavior3.amIDown) {
                bBehavior1.toReturn = true;
                bBehavior3.toReturn = true;
                state = 0;
            }
            else if (bBehavior4.amIDown) {
                bBehavior1.toReturn = true;
                bBehavior4.toReturn = true;
                state = 0;
            }
        }
        else if (state == 2) {
            // Example: pressing 1, 2, 4 reaches state 2, then button 4 is down, so buttons 1, 2
            // and 4 are all raised and the state returns to 0.
            if (bBehavior3.amIDown && !(bBehavior4.toReturn)) {
                state++;
            }
            else if (bBehavior4.amIDown) {
                bBehavior1.toReturn = true;
                bBehavior2.toReturn = true;
                bBehavior4.toReturn = true;
                state = 0;
            }
        }
        else if (state == 3 && bBehavior4.amIDown) {
            //if yay, enable the platforms!
            cps1.isEnabled = true;
            cps2.isEnabled = true;
            cps3.isEnabled = true;
            cps4.isEnabled = true;
            cps5.isEnabled = true;
            cps6.isEnabled = true;
            cps7.isEnabled = true;
            cps8.isEnabled = true;
            cps9.isEnabled = true;
            cps10.isEnabled = true;

            myAudio.enabled = true;
            myAudio.Play();
            chime.Play();

            rScript.addPoints(20);
            thisScript.enabled = false;
        }
	}

}
