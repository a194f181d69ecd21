/*
 * Controls one goblin. It bobs up and down, chases the player when within 40 units or after being
 * hit once, and dies from two normal arrow hits, one golden arrow or a cannonball. FixedUpdate
 * moves it through its CharacterController and starts the shrink-and-destroy coroutine once health
 * is spent. OnTriggerEnter handles the player, stun, arrow and cannonball colliders. Touching the
 * player sets the respawn flag and moves every goblin listed by the linked goblinTrigger objects
 * back to its recorded start.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class goblinScript : MonoBehaviour {

	public int health;
	public GameObject player;
	Transform playerTransform;
	int count;
	CharacterController controller;
	AudioSource giggle;
	AudioSource ouch;
	AudioSource[] aSources;
	respawn rScript;
	bool stunned;
	public GameObject myDizzy;
	menus pMenu;
	bool upDown = true;
	GameObject myBody;
	public Texture2D tex;

	public GameObject[] goblinCreate;
	goblinTrigger[] gTrig;

	float distance;
	bool dying;

	// Use this for initialization
	void Awake () {
		pMenu = GameObject.Find("Game Variables").GetComponent<menus>();
		gTrig = new goblinTrigger[goblinCreate.Length];
		playerTransform = player.transform;
		controller = GetComponent<CharacterController>();
		aSources = GetComponents<AudioSource>();
		giggle = aSources[0];
		ouch = aSources[1];
		rScript = player.GetComponent<respawn>();
		for (int i = 0; i < goblinCreate.Length; i++) {
			gTrig[i] = goblinCreate[i].GetComponent<goblinTrigger>();
		}
		stunned = false;
		// Health is forced to 2 here, overriding any inspector value. The chase rule and getHit
		// rely on this, since health 1 means the goblin has been hit once.
		health = 2;

		dying = false;
		myBody = transform.Find ("pCylinder1").gameObject;
	}

	void FixedUpdate() {

		//check if second hit, and die; disabling stops FixedUpdate so Die starts (and pays) once

		if (health <= 0 && dying) {
			StartCoroutine ("Die");
			enabled = false;
		}


		if (!stunned) {

			//update distance to player
			distance = Vector3.Distance(playerTransform.position, transform.position);

			//move up/down
			if (count < 50 && upDown) {
				controller.Move(transform.up * Time.deltaTime);
				count++;
			}
			else if (count < 50 && !upDown) {
				controller.Move(-transform.up * Time.deltaTime);
				count++;
			}
			else {
				count = 0;
				upDown = !upDown;
			}

			//if close to player or 2nd hit then move towards
			if (distance <= 40f || health == 1) {
				if (!dying) {
					transform.LookAt(playerTransform);
					controller.Move(transform.forward * Time.deltaTime * 10);
					if (!giggle.isPlaying) {
						// The giggle does not start while the game is paused, and a giggle already
						// playing is paused when the game pauses.
						if (!pMenu.getPaused()) {
							giggle.Play();
						}
					}
					else if (pMenu.getPaused()) {
						giggle.Pause();
					}
				}
			}

		}

		//reset goblins upon respawn
		if (rScript.toRespawn == true) {
			for (int i = 0; i < gTrig.Length; i++) {
				gTrig[i].resetGoblins();
			}
		}
	}

	void OnTriggerEnter(Collider hit) {

		if (hit.gameObject.name == "Main Player") {		//hits player, player dies and goblins reset
			rScript.toRespawn = true;
			for (int i = 0; i < gTrig.Length; i++) {
				gTrig[i].resetGoblins();
			}
		}
		else if (hit.gameObject.tag == "stun") {
			stunned = true;
			if(!ouch.isPlaying) {
				giggle.Stop();
				ouch.Play();
			}
			Invoke ("resume", 5);
			myDizzy.SetActive(true);
		}
		else if (Regex.IsMatch(hit.gameObject.name, @"arrow[a-zA-Z0-9]$")) {
			getHit (hit.gameObject.GetComponent<arrowScript>().getGolden());
		}
		else if (hit.gameObject.name == "cannonball") {
			ouch.Play();
			health = 0;
			dying = true;
		}
	}

	/// <summary>
	/// A hit only counts while the ouch sound is not already playing, so repeated hits during that
	/// clip are ignored. A golden arrow kills at once. A normal arrow swaps in the hurt texture and
	/// removes one point, so two normal hits take the goblin from 2 to 0.
	/// </summary>
	public void getHit(bool golden) {

		if (!ouch.isPlaying) {
			giggle.Stop ();
			ouch.Play ();
			if (golden) {
				health = 0;
				dying = true;
			}
			else {
				myBody.renderer.material.mainTexture = tex;
				health--;
				if (health == 0) {
					dying = true;
				}
			}
		}

	}

	void resume() {
		stunned = false;
		myDizzy.SetActive (false);
	}
	
	/// <summary>
	/// Each frame multiplies the scale by 0.1 times i, giving factors 1, 0.9, 0.8 down to 0.1 as i
	/// runs from 10 to 1. The goblin ends at about 0.00036 of its size, then awards 20 points and
	/// is destroyed 0.2 s later.
	/// </summary>
	IEnumerator Die() {
		int i = 10;
		
		while (i > 0) {
			transform.localScale = transform.localScale * 0.1f * i;
			yield return null;
			i--;
		}
		
		rScript.addPoints(20);
		Invoke ("killSelf", .2f);
	}

	void killSelf() {
		DestroyObject (gameObject);
		
	}

}
