/*
 * Once every listed target is gone, activates the toEnable objects, optionally hides the end-ocean
 * barrier, and destroys itself two seconds later.
 */
using UnityEngine;

public class targetWatcher : MonoBehaviour {
	public GameObject[] targets;
	public GameObject[] toEnable;
	public bool destroySelf;
	public bool oceanLast;

	private GameObject endOcean;

	void Awake() {
		if (oceanLast) {
			endOcean=GameObject.Find("respawnBarrierEndOcean");
		}
	}
	
	void Update () {
		checkExist();
	}

	void killSelf() {
		DestroyObject(gameObject);
	}
	
	void EnableObjects() {
		for (int i=0; i<toEnable.Length; i++) {
			toEnable[i].SetActive(true);
		}
	}

	void checkExist() {
		bool exists=false;
		for (int i=0; i<targets.Length; i++) {
			if (targets[i]!=null) {
				exists=true;
			}
		}
		if (!exists) {
			EnableObjects();
			if (destroySelf) {
				// checkExist runs every frame, so activation repeats each frame until the delayed
				// destroy lands.
				Invoke ("killSelf", 2.0f);
			}
			if (oceanLast) {
				endOcean.SetActive(false);
			}
		}
	}
}
