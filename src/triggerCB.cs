/*
 * Launches the cannonball once when toFire is set and puts it back at its start pose after any
 * collision, flagging the player for respawn if hit.
 */
using UnityEngine;

public class triggerCB : MonoBehaviour {
	public AudioSource blastSound;
	private Vector3 initPos;
	private Quaternion initRotation;

	public bool toFire=false;
	private bool shouldFire;

	public GameObject mainPlayer;
	private respawn rScript;

	void Awake ()
	{
		initPos=transform.position;
		initRotation=transform.rotation;
		blastSound=GetComponent<AudioSource>();
		rScript=mainPlayer.GetComponent<respawn>();
		shouldFire=true;
	}
	
	void Update () {
		if (toFire && shouldFire) {
			rigidbody.AddForce(transform.forward*3000);
			toFire=false;
			if(!blastSound.isPlaying) {
				blastSound.Play();
			}
			// shouldFire blocks a second launch until a collision returns the ball.
			shouldFire=false;
		}
	}

	void OnCollisionEnter(Collision hit) {
		//this is where we know that player was really killed by cannonball
		if (hit.gameObject.name=="Main Player") {
			rScript.toRespawn=true;
		}
		// Velocity and spin are zeroed so the next AddForce starts the ball from rest.
		transform.position=initPos;
		transform.rotation=initRotation;
		rigidbody.velocity=new Vector3(0,0,0);
		shouldFire=true;
		rigidbody.angularVelocity=new Vector3(0,0,0);
	}
}
