/*
 * Shows a prompt while the player stands in the lever's trigger and throws the lever on left
 * click, reading the lever's count to know when the throw has finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchTrigger : MonoBehaviour {
	public GameObject bSwitch;	//the primary switch

	private GameObject textGO;
	private Text myText;
	private switchToggle mySwitchToggle;
	private AudioSource myAS;
	private AudioSource elecAS;
	private bool shouldPlay;
	
	void Awake () {
		textGO= GameObject.Find ("Canvas").transform.Find ("infoText").gameObject;
		myText = textGO.GetComponent<Text>();
		mySwitchToggle=bSwitch.GetComponent<switchToggle>();
		// At least two AudioSources are needed here: the first plays the lever sound, the second
		// the running elevator sound.
		AudioSource[] myAudioSources=GetComponents<AudioSource>();
		myAS=myAudioSources[0];
		elecAS=myAudioSources[1];
		shouldPlay=true;
	}

	void OnTriggerStay(Collider hit) {
		if (hit.gameObject.name=="Main Player") {
			// 85 is the step at which switchToggle stops turning and enables the elevator.
			if (mySwitchToggle.count!=85) { 	//switch has not been thrown yet
				myText.color=Color.white;
				myText.text="Click to throw switch";
				myText.fontSize=30;
				textGO.SetActive(true);
				if (Input.GetKey(KeyCode.Mouse0)) {
					mySwitchToggle.toChange=true;
					if (!myAS.isPlaying && shouldPlay) { //first time playing it
						myAS.Play();
						shouldPlay=false;
					}
				}
			}
			else { //handle is already thrown (elevator turning)
				textGO.SetActive(false);
				if (!elecAS.isPlaying) {
					elecAS.Play();
				}
			}
		}
	}

	void OnTriggerExit() {
		textGO.SetActive(false);
	}
}
