/*
 * Once the boss object is destroyed, opens the sewer cap. It starts a 120-frame rotation of the
 * cap about its back axis, plays the chime after 1 s, and destroys this object after 3 s.
 * audioBool makes this sequence run only once.
 */
using UnityEngine;
using System.Collections;

public class openSewer : MonoBehaviour {

	public GameObject boss;
	public GameObject sewerCap;
	AudioSource chime;
	bool audioBool;

	// Use this for initialization
	void Awake () {
		chime = GetComponent<AudioSource>();
		audioBool = true;
	}

	void FixedUpdate() {
		if (boss == null && audioBool) {
			audioBool = false;
			Invoke ("playChime", 1);
			StartCoroutine ("rotate");
			Invoke ("killSelf", 3);
		}
	}

	IEnumerator rotate () {
	
		int i = 0;

		while (i < 120) {
			sewerCap.transform.Rotate(Vector3.back * Time.deltaTime * 32);
			yield return null;
			i++;
		}

	}

	void playChime() {
		chime.Play();
	}

	void killSelf() {
		DestroyObject(gameObject);
	}
}
