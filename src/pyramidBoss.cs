/*
 * Runs a boss that faces the player, hops toward them three times, then rests, and shrinks away
 * for 500 points once its weak point has no hit points. FixedUpdate steps through state 0 (face
 * the player for 5 s), state 1 (jumps) and state 2 (10 s, then back to 0). stateBool makes sure
 * each Invoke timer is scheduled only once per state. Each landing on Terrain plays a sound,
 * starts the shockwave's fade and growth, and allows the next jump two seconds later.
 */
using UnityEngine;
using System.Collections;

public class pyramidBoss : MonoBehaviour {

	private int state;
	private bool stateBool;
	public GameObject bossBody;
	public Texture2D tex1, tex2;
	public GameObject mainPlayer;
	private bool canJump;
	private int jumpNum;
	private bool airMove;
	private AudioSource impactSound;
	private AudioSource boing;
	public GameObject shock;
	private Color tempColor;
	private Vector3 initScale;
	private MeshRenderer shockRenderer;
	public GameObject weakPoint;
	private MBWeakPoint wpScript;
	private respawn rScript;
	public bool debug;

	// Use this for initialization
	void Start () {
		impactSound = GetComponents<AudioSource>()[0];
		boing = GetComponents<AudioSource>()[1];
		state = 0;
		stateBool = true;
		airMove = true;
		bossBody.renderer.materials[1].mainTexture = tex1;
		jumpNum = 0;
		canJump = true;
		initScale = shock.transform.localScale;
		shockRenderer = shock.GetComponent<MeshRenderer>();
		wpScript = weakPoint.GetComponent<MBWeakPoint>();
		rScript = GameObject.Find("Main Player").GetComponent<respawn>();
	}
	
	void FixedUpdate () {

		if (wpScript.hitPoints <= 0){
			StartCoroutine(Die());
			enabled = false;
		}
		Vector3 t = new Vector3(mainPlayer.transform.position.x,transform.position.y,mainPlayer.transform.position.z);
		if (state == 0){
			transform.LookAt(t);
			if (stateBool){
				stateBool = false;
				Invoke("incrementState",5.0F);
			}
		}
		else if (state == 1){
			// A new jump needs canJump, which only a Terrain landing restores. After the third
			// jump this branch fails and the next step moves on to state 2, even while the boss is
			// still in the air.
			if (canJump && jumpNum < 3){
				airMove = true;
				canJump = false;
				rigidbody.AddForce(Vector3.up * 100000);
				bossBody.renderer.materials[1].mainTexture = tex2;
				jumpNum += 1;
				transform.LookAt(t);
				if (!boing.isPlaying){
					boing.Play();
				}
			}
			else if (jumpNum == 3){
				incrementState();
			}
			// airMove is cleared by any collision, so the boss moves forward 0.5 units per step
			// only while airborne.
			if (airMove){
				transform.Translate(Vector3.forward * 0.5F);
			}
		}
		else if (state == 2){
			if (stateBool){
				Invoke("resetState", 10.0F);
				stateBool = false;
			}
			jumpNum = 0;
			if (airMove){
				transform.Translate(Vector3.forward * 0.5F);
			}
		}
	}
	
	void resetJump(){
		canJump = true;
	}
	
	void OnCollisionEnter(Collision col){
		// Any contact stops the forward drift, but only Terrain counts as a landing.
		airMove = false;
		if (col.gameObject.name == "Terrain"){
			CancelInvoke("resetJump");
			bossBody.renderer.materials[1].mainTexture = tex1;
			Invoke("resetJump",2.0F);
			impactSound.Play();
			shock.SetActive(true);
			StartCoroutine(Fade());
			StartCoroutine(Expand());
			if (debug){
				Debug.Log("state = " + state + 
					", jump number = " + jumpNum);
			}
		}
	}
	
	void incrementState(){
		state += 1;
		stateBool = true;
	}
	
	void resetState(){
		state = 0;
		stateBool = true;
	}
	
	IEnumerator Fade()
    {
    	float alpha = 1.0F;
        while (alpha >= 0.0F){
        	tempColor = shockRenderer.material.color;
			tempColor.a = alpha;
			shockRenderer.material.color = tempColor;
			yield return null;
			alpha -= 0.05F;
    	}
    }
    
    IEnumerator Expand()
    {
    	// Eighteen growth steps of 2% leave the shockwave about 1.43 times its starting size
    	// before it is hidden and given back its original scale.
    	int c = 0;
    	while (c < 18){
        	shock.transform.localScale *= 1.02F;
        	yield return null;
        	c++;
    	}
    	shock.SetActive(false);
    	shock.transform.localScale = initScale;
    }
    
    IEnumerator Die(){
    	int counter = 10;
    	while (counter > 0){
    		// The factor falls 1.0, 0.9, ... 0.1, so the scales compound to roughly 0.00036 of the
    		// original by the last frame.
    		transform.localScale *= 0.1F * counter;
    		yield return null;
    		counter--;
    	}
    	rScript.addPoints(500);
    	DestroyObject(this.gameObject);
    }
}
