/*
 * Returns a prop to its starting position when it enters the sphereRespawn trigger, and plays a
 * thud on collisions unless one is already playing.
 */
using UnityEngine;

public class sphereFall : MonoBehaviour {
	private Vector3 initPos;
	private AudioSource thudSound;

	void Start () {
		thudSound = GetComponent<AudioSource>();
		initPos = transform.position;
	}
	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "sphereRespawn"){
			transform.position = initPos;
		}
	}
	
	void OnCollisionEnter(){
		if (!thudSound.isPlaying){
			thudSound.Play();
		}
	}
	
}
