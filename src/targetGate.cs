/*
 * Rotates a gate open once every listed target is destroyed, and until then warns the player on
 * entry that the gate has no power.
 */
using UnityEngine;
using UnityEngine.UI;

public class targetGate : MonoBehaviour {
	private GameObject textGO;
	private Text uiText;

	public GameObject gate;
	int count=0;
	bool isEnabled=false;

	public GameObject[] targets;
	
	void Start () {
		count=0;
		isEnabled=false;
		textGO=GameObject.Find("Canvas").transform.Find("infoText").gameObject;
		uiText=textGO.GetComponent<Text>();
	}
	
	void Update () {
		bool exists=false;
		// An empty targets array counts as all destroyed and powers the gate at once.
		for (int i=0; i<targets.Length && !exists; i++) {
			if (targets[i]!=null) {
				exists=true;
			}
		}
		if (!exists) {
			isEnabled=true;
		}
	}

	void FixedUpdate() {
		// The gate turns for 110 fixed steps; on the step after that, the message is hidden and
		// this watcher destroys itself.
		if (isEnabled && count<110) {
			gate.transform.Rotate(Vector3.down, Time.deltaTime*50);
			count++;
		}
		else if (count==110) {
			textGO.SetActive(false);
			DestroyObject(gameObject);
		}
	}

	void OnTriggerEnter(Collider col) {
		//display message no power
		if (!isEnabled && col.gameObject.name=="Main Player" && count==0) {
			uiText.fontSize=25;
			uiText.color=Color.red;
			uiText.text="Gate has no power!";
			textGO.SetActive(true);
		}
	}

	void OnTriggerExit() {
		textGO.SetActive(false);
	}
}
