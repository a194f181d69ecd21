/*
 * Fires a stun when the Stun button is held and the previous stun has finished. A sphere and its
 * collider appear, the sphere fades out and grows for 20 frames, then both hide and a one-second
 * cooldown follows.
 */
using UnityEngine;
using System.Collections;

public class stun : MonoBehaviour {

	public GameObject stunSphere;
	private AudioSource[] sounds;
	private AudioSource stunSound;
	private MeshRenderer stunMesh;
	public GameObject stunCollider;
	private bool canStun;
	private Color tempColor;
	public float mult;
	private Vector3 from = new Vector3(1,0.6F,1);
	
	// Use this for initialization
	void Awake () {
		stunMesh = stunSphere.GetComponent<MeshRenderer>();
		stunMesh.enabled = true;
		sounds = GetComponents<AudioSource>();
		// Needs at least seven AudioSources on this object.
		stunSound = sounds[6];
		canStun = true;
		stunSphere.transform.localScale = from;
		mult = 1.1F;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButton("Stun") && canStun){
			stunSphere.SetActive(true);
			stunCollider.SetActive(true);
			canStun = false;
			StartCoroutine(Fade());
			StartCoroutine(Expand());
			stunSound.Play();
		}
	}
	
	void resetStun(){
		canStun = true;
	}
	
	IEnumerator Fade()
    {
    	float alpha = 1.0F;
        while (alpha >= 0.0F){
        	tempColor = stunSphere.renderer.material.color;
			tempColor.a = alpha;
			stunSphere.renderer.material.color = tempColor;
			yield return null;
			alpha -= 0.05F;		
    	}
    }
    
    IEnumerator Expand()
    {
    	int c = 0;
    	// Twenty steps of 1.1 grow the sphere about 6.7 times, from (1, 0.6, 1) to roughly (6.7,
    	// 4.0, 6.7).
    	while (c < 20){
        	stunSphere.transform.localScale *= mult;
        	yield return null;
        	c++;
    	}
    	stunCollider.SetActive(false);
    	stunSphere.transform.localScale = from;
    	stunSphere.SetActive(false);
    	Invoke("resetStun",1.0F);
    }
}
