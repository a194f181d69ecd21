/*
 * Rewards the gate puzzle: once all five corrals report isGood while all five gates are closed, it
 * chimes, reveals the beach stairs, awards 50 points and turns itself off five seconds later.
 */
using UnityEngine;

public class stairCreate : MonoBehaviour {

	public GameObject gCorralGO1;
	public GameObject gCorralGO2;
	public GameObject gCorralGO3;
	public GameObject gCorralGO4;
	public GameObject gCorralGO5;
	private goblinCorralScript gc1;
	private goblinCorralScript gc2;
    private goblinCorralScript gc3;
	private goblinCorralScript gc4;
	private goblinCorralScript gc5;
	
	public GameObject gate1;
	public GameObject gate2;
    public GameObject gate3;
	public GameObject gate4;
	public GameObject gate5;
	private gobGateOpen gScript1;
	private gobGateOpen gScript2;
	private gobGateOpen gScript3;
	private gobGateOpen gScript4;
	private gobGateOpen gScript5;
	public AudioSource chimeSound;
	private bool hasPlayed;
	public GameObject beachStairs;
	private respawn rScript;

	// Use this for initialization
	void Start () {
		gc1 = gCorralGO1.GetComponent<goblinCorralScript>();
		gc2 = gCorralGO2.GetComponent<goblinCorralScript>();
		gc3 = gCorralGO3.GetComponent<goblinCorralScript>();
		gc4 = gCorralGO4.GetComponent<goblinCorralScript>();
		gc5 = gCorralGO5.GetComponent<goblinCorralScript>();
		gScript1 = gate1.GetComponent<gobGateOpen>();
		gScript2 = gate2.GetComponent<gobGateOpen>();
		gScript3 = gate3.GetComponent<gobGateOpen>();
		gScript4 = gate4.GetComponent<gobGateOpen>();
		gScript5 = gate5.GetComponent<gobGateOpen>();
		// The inspector value is replaced by the object's second AudioSource.
		chimeSound = GetComponents<AudioSource>()[1];
		hasPlayed = false;
		rScript = GameObject.Find("Main Player").GetComponent<respawn>();
	}
	
	void Update(){
		// Checked every frame, so the reward fires on the first frame that corrals and gates line
		// up.
		if (gc1.isGood && gc2.isGood && gc3.isGood
			&& gc4.isGood && gc5.isGood
			&& !gScript1.isOpen && !gScript2.isOpen && !gScript3.isOpen
			&& !gScript4.isOpen && !gScript5.isOpen
			&& !chimeSound.isPlaying && !hasPlayed){
			chimeSound.Play();
			hasPlayed = true;
			beachStairs.SetActive(true);
			rScript.addPoints(50);
			Invoke("deactivateSelf",5.0F);
		}
	}
	
	void deactivateSelf(){
		// Disables the stairCreate found on the Game Variables object, which need not be this
		// instance.
		GameObject.Find("Game Variables").GetComponent<stairCreate>().enabled = false;
	}
}
