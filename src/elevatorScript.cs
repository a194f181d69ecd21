/*
 * Moves a two-level elevator between its low and high stops. switchToggle sets isEnabled, and a
 * click (affectElevator) sets isMoving; the elevator then travels distance fixed steps, each
 * translating deltaTime times speedMultiplier, to the other stop, plays its sound on the way and a
 * thud on arrival, and clears isMoving. normEleTrigger's overrides call it to the low or high stop.
 */
using UnityEngine;

public class elevatorScript : MonoBehaviour {
	public bool isEnabled;
	public bool isMoving;
	public bool atTop;
	public int count;
	public float speedMultiplier;
	public int distance;
	private menus pMenu;
	private AudioSource eleSound;
	private AudioSource eleThud;
	private bool lowOverride;
	private bool highOverride;

	public void setLowOverride(){ lowOverride = true; }
	public void setHighOverride(){ highOverride = true; }

	void Start () {
		pMenu = GameObject.Find("Game Variables").GetComponent<menus>();
		eleSound = GetComponents<AudioSource>()[0];
		eleThud = GetComponents<AudioSource>()[1];
		lowOverride = false;
		highOverride = false;
	}

	void FixedUpdate(){
		// An override starts the move only from the other stop; one that finds the elevator
		// already there, or moving, is cleared without effect.
		if (lowOverride){
			lowOverride = false;
			if (atTop && !isMoving){
				isMoving = true;
			}
		}
		else if (highOverride){
			highOverride = false;
			if (!atTop && !isMoving){
				isMoving = true;
			}
		}
		else if (isMoving){
			if (count < distance){
				count += 1;
				if (!eleSound.isPlaying && !pMenu.getPaused()){
					eleSound.Play();
				}
				else if (pMenu.getPaused()){
					eleSound.Pause();
				}
				if (atTop){
					transform.Translate(Vector3.down * Time.deltaTime * speedMultiplier);
				}
				else {
					transform.Translate(Vector3.up * Time.deltaTime * speedMultiplier);
				}
			}
			else {
				isMoving = false;
				eleThud.Play();
				atTop = !atTop;
				count = 0;
			}
		}
	}
}
