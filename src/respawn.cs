/*
 * Keeps the player's checkpoint, respawns the player on touching a Respawn or Death surface, and
 * shows either a lives count or a points score in the HUD. numLives holds lives in a lives game
 * and points otherwise, and setLivesGame chooses the mode and the starting value. Collisions only
 * raise toRespawn, which Update applies on the next frame, also resetting the final boss if it is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class respawn : MonoBehaviour {
	
	public Vector3 myPosition;
	public Quaternion rotationData;
	public bool toRespawn;
	private bool liveOrPoints;
	private bool once;
	private Text livesGUIText;
	public int numLives;
	private menus menuScript;
	private AudioSource teleSound;
	private AudioSource respSound;
	public GameObject fBoss;
	private finalBoss fbScript;

	// Use this for initialization
	void Awake () {
		livesGUIText = GameObject.Find ("LivesText").GetComponent<Text> ();
		// The player needs at least twelve AudioSources, with indices 10 and 11 used for the
		// teleport and respawn sounds.
		teleSound = GetComponents<AudioSource>()[10];
		respSound = GetComponents<AudioSource>()[11];
		livesGUIText.enabled = true;
		menuScript = GameObject.Find("Game Variables").GetComponent<menus>();
		once = true;
		fbScript = fBoss.GetComponent<finalBoss>();
	}
	
	public void setLivesGame(bool livesGame){
		liveOrPoints = livesGame;
		if (livesGame){
			numLives = 5;
		}
		else{
			numLives = 0;
		}
	}

	// Update is called once per frame
	void Update () {	

		if (toRespawn){
			if (liveOrPoints){
				numLives--;
			}
			else {
				// Points mode costs 50 per death, floored at zero: 120 becomes 70, and 30 becomes
				// 0.
				if (numLives >= 50){ numLives -= 50; }
				else if (numLives < 50) {numLives = 0;}
			}
			// A lives game stops respawning once lives drop below zero, and toRespawn is cleared
			// only when the player is actually moved.
			if (!liveOrPoints || numLives >= 0){
				transform.rotation = rotationData;
				transform.position = myPosition + new Vector3(0F,10F,0F);
				toRespawn = false;
				respSound.Play();	
			} 
			if (fBoss.activeSelf){
				fbScript.resetFB();
			}
		}
		if (liveOrPoints){
			if (numLives >= 0){ livesGUIText.text = "Lives = " + numLives; }
			// once makes the game-over menu appear only the first time lives reach -1.
			if (numLives == -1 && once) { 
				once = false; 
				menuScript.showGameOver();
				livesGUIText.text = string.Empty;
			}
		}
		else{
			livesGUIText.text = numLives + " points";
		}
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){
		if (hit.gameObject.tag == "Respawn" || hit.gameObject.tag == "Death"){
			toRespawn = true;
		}
		else if (hit.gameObject.name == "sewerTeleporter"){
			transform.position = new Vector3(913.1205F, 86.56673F, 1716.571F);
			teleSound.Play();
		}
		else if (hit.gameObject.name == "bossArch"){
			transform.position = new Vector3(646.2079F, 285.1598F, 1299.914F);
			transform.rotation = new Quaternion(0F,0F,0F,90F);
			teleSound.Play();
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Respawn" || col.gameObject.tag == "Death"){
			toRespawn = true;
		}
	}
	
	public void addPoints(int pts){
		if (!liveOrPoints){
			numLives += pts;
			livesGUIText.fontSize = 25;
			Invoke("reduceSize",0.5F);
		}
	}
	
	void reduceSize(){
		livesGUIText.fontSize = 20;
	}
	
	public void reloadCheckpoint(){
		transform.rotation = rotationData;
		transform.position = myPosition + new Vector3(0F,10F,0F);
	}
	
	public bool isLivesGame(){
		return this.liveOrPoints;
	}
}
