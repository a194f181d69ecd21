/*
 * Lets the player throw a one-way power switch, which gobGateOpen reads through switchEnabled.
 * OnTriggerStay shows a prompt on the infoText label and sets switchEnabled when the mouse button
 * is pressed. FixedUpdate then turns the handle for 85 physics steps, and after that replays the
 * hum whenever it stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class gobSwitchTrigger : MonoBehaviour {
	
	public GameObject throwSwitch;
	public AudioSource switchSound;
	public AudioSource elecSound;
	Text gobUIText;
	GameObject textGO;
	public bool switchEnabled;
	int count;
	
	// Use this for initialization
	void Awake () {
		textGO = GameObject.Find ("Canvas").transform.Find ("infoText").gameObject;
		gobUIText = textGO.GetComponent<Text>();

		// The first AudioSource is the switch click and the second the electric hum. These lines
		// replace whatever switchSound and elecSound were assigned in the inspector.
		AudioSource[] sources = GetComponents<AudioSource>();
		switchSound = sources[0];
		elecSound = sources[1];
		switchEnabled = false;

		count = 0;
	}

	void OnTriggerStay(Collider hit) {

		if (hit.gameObject.name == "Main Player") {

			//click to throw the switch and turn on gate power
			if (Input.GetKey (KeyCode.Mouse0) && switchEnabled == false) {
				textGO.SetActive(false);
				switchEnabled = true;
				if (!switchSound.isPlaying) {
					switchSound.Play();
				}
			}

			if (!switchEnabled) {
				//show Gui text
				gobUIText.color = Color.white;
				gobUIText.fontSize = 30;
				gobUIText.text = "Click to throw switch";
				textGO.SetActive(true);
			}
		}
	}

	//play switch rotate animation and sound
	void FixedUpdate() {
		if (switchEnabled) {
			// At 100 degrees per second of deltaTime, 85 steps at a 0.02 s fixed step turn the
			// handle about 170 degrees.
			if (count < 85) {
				throwSwitch.transform.Rotate(Vector3.left, Time.deltaTime * 100);
				count++;
			}
			else if (!elecSound.isPlaying) {
				elecSound.Play();
			}
		}
	}

	void OnTriggerExit() {
		textGO.SetActive (false);
	}
}
