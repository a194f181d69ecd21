/*
 * Enables the linked platform's movement once every listed target is destroyed; without
 * destroySelf it keeps setting the flag each frame.
 */
using UnityEngine;

public class targetPlatform : MonoBehaviour {
	public GameObject[] targets;
	public GameObject platform;

	public bool destroySelf;

	private crossPlatformScript cps;

	void Start () {
		cps=platform.GetComponent<crossPlatformScript>();
	}
	
	void Update () {
		int i=0;
		bool exists=false;
		for (; i<targets.Length && !exists; i++) {
			if (targets[i]!=null) {
				exists=true;
			}
		}
		if (!exists) {
			cps.isEnabled=true;
			if (destroySelf) {
				DestroyObject(gameObject);
			}
		}
	}
}
