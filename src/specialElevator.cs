/*
 * Moves a three-level elevator with an eight-value state. Even states are stops (0 low, 2 and 6
 * middle, 4 high) and odd states are moves (1 low to middle, 3 middle to high, 5 high to middle, 7
 * middle to low). setMove advances one state, so repeated calls cycle through every stop in order,
 * while trigger overrides choose a move from the current stop. FixedUpdate handles at most one
 * request per step and advances the current move by one tick.
 */
using UnityEngine;

public class specialElevator : MonoBehaviour {
	public GameObject frontBarrier;
	public GameObject rearBarrier;
	public bool isEnabled;
	public int state;
	public int initState;
	private menus pMenu;
	private bool moving;
	public int count;
	private BoxCollider[] bColliders;
	public float speedMultiplier;
	public int distanceUp;
	public int distanceDown;
	private AudioSource eleSound;
	private AudioSource eleThud;
	private bool lowOverride;
	private bool midOverride;
	private bool highOverride;
	
	public void setLowOverride(){ lowOverride = true; }
	public void setMidOverride(){ midOverride = true; }
	public void setHighOverride(){ highOverride = true; }
	
	void Start () {
		pMenu = GameObject.Find("Game Variables").GetComponent<menus>();
		eleSound = GetComponents<AudioSource>()[0];
		eleThud = GetComponents<AudioSource>()[1];
		state = this.initState;
		bColliders = GetComponents<BoxCollider>();
		lowOverride = false;
		midOverride = false;
		highOverride = false;
	}
	
	public void setMove(){
		moving = true;
		state += 1;
	}
	
	public bool isMoving(){
		return this.moving;
	}
	
	public int getState(){
		return this.state;
	}
	
	void FixedUpdate(){
		// Only one override is read per step, and an override that finds the elevator mid-move is
		// cleared without effect.
		if (lowOverride){
			lowOverride = false;
			if (state == 2 || state == 6){
				state = 7;
				moving = true;
			}
			else if (state == 4){
				state = 5;
				moving = true;
			}
		}
		else if (midOverride){
			midOverride = false;
			if (state == 0){
				state = 1;
				moving = true;
			}
			else if (state == 4){
				state = 5;
				moving = true;
			}
		}
		else if (highOverride){
			highOverride = false;
			if (state == 0){
				state = 1;
				moving = true;
			}
			else if (state == 2 || state == 6){
				state = 3;
				moving = true;
			}
		}
		else if (state == 1){
			// A move lasts distanceDown or distanceUp fixed steps, each translating deltaTime
			// times speedMultiplier. For example, 100 steps at 0.02 s with speed 5 travel 10
			// units.
			if (count < distanceDown){
				count += 1;
				if (!eleSound.isPlaying && !pMenu.getPaused()){
					eleSound.Play();
				}
				else if (pMenu.getPaused()){
					eleSound.Pause();
				}
				// BoxColliders 1 and 4 are on only while moving, so the object needs at least five
				// BoxColliders.
				bColliders[1].enabled = true;
				bColliders[4].enabled = true;
				transform.Translate(Vector3.up * Time.deltaTime * speedMultiplier);
			}
			else {
				moving = false;
				// The thud plays once, on the step where the count reaches the distance.
				if (count == distanceDown){
					eleThud.Play();
				}
				state = 2;
				count = 0;
				bColliders[1].enabled = false;
				bColliders[4].enabled = false;
			}
		}
		else if (state == 3){
			if (count < distanceUp){
				count += 1;
				if (!eleSound.isPlaying && !pMenu.getPaused()){
					eleSound.Play();
				}
				else if (pMenu.getPaused()){
					eleSound.Pause();
				}
				bColliders[1].enabled = true;
				bColliders[4].enabled = true;
				transform.Translate(Vector3.up * Time.deltaTime * speedMultiplier);
			}
			else {
				moving = false;
				if (count == distanceUp){
					eleThud.Play();
				}
				state = 4;
				count = 0;
				bColliders[1].enabled = false;
				bColliders[4].enabled = false;
			}
		}
		else if (state == 5){
			if (count < distanceUp){
				count += 1;
				if (!eleSound.isPlaying && !pMenu.getPaused()){
					eleSound.Play();
				}
				else if (pMenu.getPaused()){
					eleSound.Pause();
				}
				bColliders[1].enabled = true;
				bColliders[4].enabled = true;
				transform.Translate(Vector3.down * Time.deltaTime * speedMultiplier);
			}
			else {
				moving = false;
				if (count == distanceUp){
					eleThud.Play();
				}
				state = 6;
				count = 0;
				bColliders[1].enabled = false;
				bColliders[4].enabled = false;
			}
		}
		else if (state == 7){
			if (count < distanceDown){
				count += 1;
				if (!eleSound.isPlaying && !pMenu.getPaused()){
					eleSound.Play();
				}
				else if (pMenu.getPaused()){
					eleSound.Pause();
				}
				bColliders[1].enabled = true;
				bColliders[4].enabled = true;
				transform.Translate(Vector3.down * Time.deltaTime * speedMultiplier);
			}
			else {
				moving = false;
				if (count == distanceDown){
					eleThud.Play();
				}
				state = 0;
				count = 0;
				bColliders[1].enabled = false;
				bColliders[4].enabled = false;
			}
		}
	}
}
