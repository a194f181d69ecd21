/*
 * 
 * This script handles each arrow's physics and behavior when they hit different objects.
 * It also changes color if picked up with the golden arrows.
 * 
 */

using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// One pooled arrow with three states. 0 means idle; 1 means arrowController requested a shot; 2
/// means flying. A hit or the 10 s timeout returns it to 0 and hides the arrow head 0.5 s later.
/// </summary>
public class arrowScript : MonoBehaviour {

    //references
    public GameObject player;
    public Camera pCam;

    //ac - sound variable
    private AudioSource[] arrowSounds;
    /// <summary>
    /// twangSound rotates through the first AudioSources. hit is the fourth one (index 3), so the
    /// object needs at least four AudioSources, in this order.
    /// </summary>
    private AudioSource twangSound;
    private AudioSource hit;

    //sound count variable
    private int count;
    //arrow head "golden" block (won't look right in obj, too lazy to fix)
    public GameObject g1;
    public GameObject g2;
    public GameObject g3;
    public GameObject g4;
    public GameObject g5;

    //materials
    private MeshRenderer m1;
    private MeshRenderer m2;
    private MeshRenderer m3;
    private MeshRenderer m4;
    private MeshRenderer m5;

    //colliders
    private CapsuleCollider myCol;

    //state and golden control.
    private int state;
    private bool isGolden;

    public int getState() {
        return state;
    }

    public bool getGolden() {
        return isGolden;
    }

    /// <summary>
    /// Only four of the five head renderers turn yellow; m5 keeps its colour. isGolden is never
    /// reset in this class once it is set.
    /// </summary>
    public void setGolden() {
        m1.materials[0].color = Color.yellow;
        m2.materials[0].color = Color.yellow;
        m3.materials[0].color = Color.yellow;
        m4.materials[0].color = Color.yellow;
        isGolden = true;
    }

	// Use this for initialization
	private void Start () {
        isGolden = false;

        //0 - not fire, 1-start fire, 2-firing
        state = 0;

        //for sound initialization
        count = 1;
        arrowSounds = GetComponents<AudioSource>();
        twangSound = arrowSounds[0];
        hit = arrowSounds[3];

        //refernces
        m1 = g1.GetComponent<MeshRenderer>();
        m2 = g2.GetComponent<MeshRenderer>();
        m3 = g3.GetComponent<MeshRenderer>();
        m4 = g4.GetComponent<MeshRenderer>();
        m5 = g5.GetComponent<MeshRenderer>();
        myCol = GetComponent<CapsuleCollider>();

        // The head stays hidden until the first shot.
        enableMRs(false);
    }

    //if hit an object OTHER than the player or an arrow
    //mute the arrow and prepare for another if hit water.
    //if it doesn't hit water, then oh well.
    //kill the goblin if the head was "golden" if boss runner.
    private void OnCollisionEnter(Collision col) {
        // A collision stops the arrow only when it is not idle, and the other object is not tagged
        // Death, is not the player, and is not another arrow. The arrow then cancels its timeout,
        // returns to state 0, disables its collider, puts its body to sleep, and hides its head
        // 0.5 s later.
        if (col.gameObject.tag != "Death" && state != 0 
            && col.gameObject.name != "Main Player"
            && !Regex.IsMatch(col.gameObject.name, "arrow[a-zA-Z0-9]$")) {

            hit.Play();

            CancelInvoke("cleanup");
            state = 0;
            Invoke("disappear", .5f);
            myCol.enabled = false;
            rigidbody.Sleep();
        }
        else if (Regex.IsMatch(col.gameObject.name, "goblin[a-zA-Z0-9]$")) {
            col.gameObject.GetComponent<goblinScript>().getHit(isGolden);
        }
    }

    //allow the arrow to fire, but it must be at least a certain distance from the player.
    public void setFire() {
        // Distance is measured from where the arrow currently rests, not from the launch point.
        if (state == 0 
            && Vector3.Distance(transform.position, player.transform.position) > 2) {
            state = 1;
        }
    }

    //allows enabling of arrow head parts
    private void enableMRs(bool state) {
        m1.enabled = state;
        m2.enabled = state;
        m3.enabled = state;
        m4.enabled = state;
        m5.enabled = state;
    }

    //enable collider for another COLLISION ENTER()
    private void setCollider() {
        myCol.enabled = true;
    }

    // Update is called once per frame
    private void Update () {
        if (state == 1) {
            // The state moves to 2 before Fire starts, so a launch runs only once per request.
            state = 2;
            StartCoroutine("Fire");
        }
        else if (state == 2) {
            // While flying, every frame queues another cleanup 10 s ahead. The first one to run
            // cancels all the rest, so the timeout is about 10 s after launch.
            Invoke("cleanup", 10f);
        }
    }

    //prepare arrow for firefrom the player's angle, directed at the aim point of the 
    //Main Camera. Also, play the twang sound in a range of different sounds.
    private void Fire () {
        CancelInvoke("disappear");
        transform.rotation = pCam.transform.rotation;
        // The arrow is placed 1 unit above the camera, aligned with its view, and pushed 3200
        // along its local forward axis.
        transform.position = pCam.transform.position + new Vector3(0f, 1f, 0f);
        rigidbody.useGravity = false;
        rigidbody.AddRelativeForce(0f, 0f, 3200f);
        rigidbody.WakeUp();
        rigidbody.useGravity = true;
        enableMRs(true);
        // The collider was turned off when the arrow last stopped. It comes back on 0.15 s after
        // launch, so nothing near the launch point registers as a hit.
        Invoke("setCollider", .15f);

        if (!twangSound.isPlaying) {
            twangSound.Play();

            // Trace from count 1, with source 0 as the first twang: the sources play 0, 1, 2, 2,
            // then 0 again. Index 3 (the hit sound) is never used as a twang. A launch while the
            // current twang is still playing neither plays a sound nor advances the rotation.
            if (count != 3) {
                twangSound = arrowSounds[count++];
            }
            else {
                count = 0;
            }
        }
    }

    //if arrow doesn't hit anything in 10s, then kill it.
    private void cleanup() {
        // Same stop sequence as a hit, but with no hit sound.
        CancelInvoke("cleanup");
        state = 0;
        Invoke("disappear", .5f);
        myCol.enabled = false;
        rigidbody.Sleep();
    }

    private void disappear() {
        enableMRs(false);
    }

}
