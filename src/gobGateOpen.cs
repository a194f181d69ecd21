/*
 * Lets the player swing a gate open or shut, but only after every linked switch has been thrown.
 * Awake caches each switch's gobSwitchTrigger, the infoText label, two audio sources and the menus
 * script. OnTriggerStay reads the switches' switchEnabled flags on each physics step a collider
 * stays in the trigger, shows a prompt, and sets toSwing when the mouse button is pressed.
 * FixedUpdate then rotates the gate for 110 steps and flips isOpen. gobSwitchTrigger and menus
 * also write to the infoText label, so each script sets its own colour, size and text before
 * showing it.
 */
using UnityEngine;

public class gobGateOpen : MonoBehaviour {

	public bool isOpen;
	public GameObject[] gSwitchTrigger;
	gobSwitchTrigger[] gST;

	bool toSwing;
	int count;
	GameObject gGameObj;
	UnityEngine.UI.Text gUIText;
	public GameObject gate;
	menus menuScript;
	AudioSource gateSqueak;
	AudioSource gateSqueakRev;

	// Use this for initialization
	void Awake () {
	
		// Each entry of gSwitchTrigger must carry a gobSwitchTrigger. With an empty array the gate
		// counts as powered, because the AND check in OnTriggerStay starts at true.
		gST = new gobSwitchTrigger[gSwitchTrigger.Length];
		for (int i = 0; i < gSwitchTrigger.Length; i++) {
			gST[i] = gSwitchTrigger[i].GetComponent<gobSwitchTrigger>();
		}

		gGameObj = GameObject.Find("Canvas").transform.Find ("infoText").gameObject;
		gUIText = gGameObj.GetComponent<UnityEngine.UI.Text>();
		// The first AudioSource on this object plays while the gate opens and the second while it
		// closes, so the component order matters.
		AudioSource[] sources = GetComponents<AudioSource>();
		gateSqueak = sources[0];
		gateSqueakRev = sources[1];

		toSwing = false;
		count = 0;
		isOpen = false;

		menuScript = GameObject.Find ("Game Variables").GetComponent<menus>();

	}

	void OnTriggerStay(Collider hit) {

		// Starts true and is ANDed with every switch, so a single unthrown switch leaves the gate
		// unpowered.
		bool all_onTrue = true;
		//show if all switches have been thrown first
		gUIText.fontSize = 30;
		for (int i = 0; i < gST.Length; i++) {
			all_onTrue &= gST[i].switchEnabled;
		}

		// The no-power message appears for any collider in the trigger, not only the player, and
		// is hidden while the game is paused.
		if (!all_onTrue) {
			gUIText.color = Color.red;
			gUIText.text = "This gate does not have power!";
			if (menuScript.getPaused()) {
				gGameObj.SetActive(false);
			}
			else {
				gGameObj.SetActive(true);
			}
		}
		else if (hit.gameObject.name == "Main Player") {
			gUIText.color = Color.white;
			if (!isOpen) {
				gUIText.text = "Click to open gate";
			}
			else {
				gUIText.text = "Click to close gate";
			}

			// The prompt is shown again only when no swing is in progress: count is 0 when idle
			// and 110 on the step before it resets.
			if (count == 0 || count == 110) {
				if (menuScript.getPaused()) {
					gGameObj.SetActive(false);
				}
				else {
					gGameObj.SetActive(true);
				}
			}

			//swing gate
			if (Input.GetKey (KeyCode.Mouse0)) {
				gGameObj.SetActive(false);
				toSwing = true;
				if (!gateSqueak.isPlaying && !isOpen) {
					gateSqueak.Play();
				}
				else if (!gateSqueakRev.isPlaying && isOpen) {
					gateSqueakRev.Play();
				}
			}
		}

	}

	void FixedUpdate() {
	
		// Each step turns the gate at 50 degrees per second of deltaTime. With a 0.02 s fixed
		// step, 110 steps come to about 110 degrees.
		if (toSwing && count < 110) {
			if (!isOpen) {
				gate.transform.Rotate(Vector3.down, Time.deltaTime * 50);
			}
			else {
				gate.transform.Rotate(Vector3.up, Time.deltaTime * 50);
			}
			count++;
		}
		else if (count == 110) {
			isOpen = !isOpen;
			toSwing = false;
			count = 0;
		}

	}

	void OnTriggerExit() {
		gGameObj.SetActive(false);
	}

}
