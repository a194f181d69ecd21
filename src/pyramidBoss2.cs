/*
 * Runs a boss that alternates a five-second stare at the player with three single jumps toward
 * them and a ten-second rest, and shrinks away for 500 points once its weak point is out of hit
 * points. state runs from 0 to 4 and wraps back to 0. FixedUpdate launches one jump each time a
 * jump state begins, and each landing schedules incrementState two seconds later, so landings pace
 * the cycle. Pushing against barriers or fences for five seconds, or touching bossReset, returns
 * the boss to its starting position.
 */
using UnityEngine;
using System.Collections;

public class pyramidBoss2 : MonoBehaviour {

	private int state;
	private bool stateBool;
	public GameObject bossBody;
	public Texture2D tex1, tex2, tex3;
	public GameObject mainPlayer;
	private respawn rScript;
	private bool canMove;
	private AudioSource impactSound;
	private AudioSource boing;
	public GameObject shock;
	private Color tempColor;
	private Vector3 initScale;
	private MeshRenderer shockRenderer;
	public GameObject weakPoint;
	private MBWeakPoint wpScript;
	private Vector3 initLoc;
	/// <summary>
	/// True until the first Terrain contact, which is ignored so the boss settling at spawn does
	/// not count as a landing.
	/// </summary>
	private bool init;
	
	void Start () {
		impactSound = GetComponents<AudioSource>()[0];
		boing = GetComponents<AudioSource>()[1];
		bossBody.renderer.materials[1].mainTexture = tex1;
		state = 0;
		stateBool = true;
		canMove = true;
		init = true;
		rScript = GameObject.Find("Main Player").GetComponent<respawn>();
		wpScript = weakPoint.GetComponent<MBWeakPoint>();
		initScale = shock.transform.localScale;
		shockRenderer = shock.GetComponent<MeshRenderer>();
		initLoc = transform.position;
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
				bossBody.renderer.materials[1].mainTexture = tex1;
			}
		}
		else if (state == 1 || state == 2|| state == 3){
			if (stateBool){
				boing.Play();
				stateBool = false;
				transform.LookAt(t);
				rigidbody.AddForce(Vector3.up * 100000);
				bossBody.renderer.materials[1].mainTexture = tex2;
			}
			if (canMove){
				transform.Translate(Vector3.forward * 0.5F);
			}
		}
		else if (stateBool){
			stateBool = false;
			Invoke("incrementState",10.0F);
		}
	}
	
	void incrementState(){
		if (state == 4){ state = 0; }
		else{ state += 1; }
		stateBool = true;
		canMove = true;
	}
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "Terrain"){
			canMove = false;
			if (init){ init = false; }
			else {
				// Zeroing both velocities stops the boss from sliding or spinning after it lands.
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				// The third landing shows tex3 instead of tex1.
				if (state == 3){
					bossBody.renderer.materials[1].mainTexture = tex3;
				}
				else {
					bossBody.renderer.materials[1].mainTexture = tex1;
				}
				impactSound.Play();
				shock.SetActive(state != 4);
				if (state != 4){
					StartCoroutine(Fade());
					StartCoroutine(Expand());
				}
				if (state == 1 || state == 2 || state == 3){
					// Clears every pending Invoke on this component, including a queued
					// resetCollision, so only this two-second advance remains.
					CancelInvoke();
					Invoke("incrementState",2.0F);
				}
			}
		}
		else if (col.gameObject.name == "bossReset"){
			resetCollision();
		}
	}
	
	void OnCollisionStay(Collision col){
		if (col.gameObject.name == "barrier" || col.gameObject.name == "picketFence"){
			// Pushes the boss horizontally away from the obstacle's centre with 2500 times the
			// offset, and schedules a return home that OnCollisionExit cancels if contact ends
			// first.
			Vector3 d = transform.position - col.gameObject.transform.position;
			rigidbody.AddForce(new Vector3(d.x,0,d.z)*2500);
			Invoke("resetCollision",5.0F);
		}
	}
	
	void OnCollisionExit(Collision col){
		if (col.gameObject.name == "barrier" || col.gameObject.name == "picketFence"){
			CancelInvoke("resetCollision");
		}
	}
	
	void resetCollision(){
		transform.position = initLoc;
	}
	
	IEnumerator Die(){
    	int counter = 10;
    	while (counter > 0){
    		transform.localScale *= 0.1F * counter;
    		yield return null;
    		counter--;
    	}
    	rScript.addPoints(500);
    	DestroyObject(this.gameObject);
    }
    
    IEnumerator Fade(){
    	float alpha = 1.0F;
        while (alpha >= 0.0F){
        	tempColor = shockRenderer.material.color;
			tempColor.a = alpha;
			shockRenderer.material.color = tempColor;
			yield return null;
			alpha -= 0.05F;
    	}
    }
    
    IEnumerator Expand(){
    	int c = 0;
    	while (c < 18){
        	shock.transform.localScale *= 1.02F;
        	yield return null;
        	c++;
    	}
    	shock.SetActive(false);
    	shock.transform.localScale = initScale;
    }
}
