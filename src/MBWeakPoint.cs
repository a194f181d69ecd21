/*
 * 
 * This script is attached to the boss weakpoints. It handles the current color of the bullsye,
 * behavior when hit by certain objects, and the descrease in HP.
 * 
 */

using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// Boss weak point. It cycles its bullseye textures, and when an arrow hits it, it loses hit points
/// and either shrinks (regular boss) or advances the shared boss field (final boss).
/// </summary>
public class MBWeakPoint : MonoBehaviour {

    /// <summary>
    /// changeColor shows these textures in order, one per frame. An empty array makes the coroutine
    /// end at once, and Update starts it again the next frame.
    /// </summary>
    public Texture2D[] colors;

    public int hitPoints;
    private int initHitPoints;

    //should the weak point be able to be hit at the moment.
    private bool hittable;

    /// <summary>
    /// True only while no changeColor coroutine is running, so Update never has two colour cycles
    /// running at once.
    /// </summary>
    private bool canChange;
    public AudioSource hitSound;

    //is this the first boss or the last.
    public bool finalBoss;
    private bossField bField;
	
    //initialize important stuff
    void Awake () {
        // Only final-boss weak points look up the field. For a regular boss bField stays null, and
        // the hit code never uses it because it tests finalBoss first.
        if (this.finalBoss) {
            //if it's the final boss, retrive the bossfield object and its script.
            bField = GameObject.Find("bossField").GetComponent<bossField>();
        }

        canChange = true;
        // Replaces any AudioSource assigned in the inspector with this object's own AudioSource.
        hitSound = this.GetComponent<AudioSource>();

        hittable = true;
    }
	
    private void Update () {
        //change the color if not running at the moment.
        if (canChange) {
            StartCoroutine("changeColor");

            //so it doesn't run until finished.
            canChange = false;
        }
    }

    //changes color once per frame.
    IEnumerator changeColor()
    {
        for (int i = 0; i < colors.Length; i++) {
            gameObject.renderer.material.mainTexture = colors[i];
            yield return null;
        }

        //can be called again.
        canChange = true;
    }

    //is it a regular arrow with no wings (this prevents the boss from "shooting" itself)
    //and can it be hit.
    private void OnCollisionEnter(Collision col) {
        // The name must end in "arrow" followed by exactly one letter or digit. For example,
        // "arrow3" matches but "arrowGold2" does not. The arrow must also carry an arrowScript,
        // because the result of GetComponent is used directly.
        if (Regex.IsMatch(col.gameObject.name, "arrow[a-zA-Z0-9]$") && hittable) {
            //if the arrow object returns that it hit a golden one, decrease hp by 2
            //and scale weakpoint down by 20% twice.
            if (col.gameObject.GetComponent<arrowScript>().getGolden()) {
                if (!finalBoss) {
                    // A golden hit on a regular boss counts as two normal hits: 2 HP are removed
                    // and the scale drops by .64 = .8 × .8, for example from 1 to 0.64.
                    hitPoints = hitPoints - 2;
                    transform.localScale = transform.localScale * .64f;
                }
                else {
                    // On the final boss a golden hit costs only 1 HP, the same as a normal hit,
                    // and it advances the field by one state. The size is left unchanged.
                    bField.advanceState();
                    --hitPoints;
                }
            }
            else {
                //if not a golden arrow, then just decrease by 1 and scale by 20%.
                --hitPoints;

                if (!finalBoss) {
                    transform.localScale = transform.localScale * .8f;
                }
                else {
                    bField.advanceState();
                }
            }

            //play sound and allow hits again in 200 ms so it doesn't run loop infinitely.
            hitSound.Play();
            // For the next 0.2 s, repeated contacts are ignored, so one arrow touching several
            // times counts as one hit.
            hittable = false;
            Invoke("setHittable", .2f);
        }
    }

    private void setHittable() {
        hittable = true;
    }

}
