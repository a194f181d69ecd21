/*
 * Runs an enemy that, five seconds after loading, is pushed sideways back and forth between picket
 * fences. It sends the player to their checkpoint on contact and shrinks away for 10 points when
 * it touches a Death object. canCollide debounces the turns: a fence hit flips the direction and
 * the facing texture, and yesCollide re-arms it after half a second or one second. Entering the
 * sideStepperDeath trigger lets the enemy fall under gravity instead.
 */
using UnityEngine;
using System.Collections;

public class sideStepper : MonoBehaviour {
	public bool movingLeft;
	public float speed;
	Rigidbody myRB;
	bool canCollide;
	public Texture2D tex1,tex2;
	public GameObject faceCube;
	private Animator animesh;
	private bool isDying;
	private bool canMove;
	private respawn rScript;
	private AudioSource mumble;

	// Use this for initialization
	void Awake () {
		canMove = false;
		animesh = GetComponent<Animator>();
		isDying = false;
		myRB = GetComponent<Rigidbody>();
		myRB.isKinematic = false;
		myRB.freezeRotation = true;
		canCollide = true;
		if (movingLeft){
			faceCube.renderer.material.mainTexture = tex1;
		}
		else {
			faceCube.renderer.material.mainTexture = tex2;
		}
		Invoke("allowMove",5F);
		rScript = GameObject.Find("Main Player").GetComponent<respawn>();
		mumble = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (canMove){
			if (!isDying){
				if (movingLeft){
					// Scaling by deltaTime keeps the push per second about the same at any frame
					// rate.
					myRB.AddForce(transform.right * Time.deltaTime * speed * 10000);
				}
				else {
					myRB.AddForce(-transform.right * Time.deltaTime * speed * 10000);
				}		
			}
			else{
				// Releasing the constraints and enabling gravity lets the body fall freely, and
				// removing the Animator stops it from driving the pose.
				myRB.constraints = RigidbodyConstraints.None;
				myRB.useGravity = true;
				Destroy(animesh);
			}
			if (!mumble.isPlaying){ mumble.Play(); }
		}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "picketFence" && canCollide){
			// Clears a pending re-arm, not the five-second allowMove, before the debounce is re-armed below.
			CancelInvoke("yesCollide");
			canCollide = false;
			if (movingLeft){
				myRB.velocity = Vector3.zero;
				movingLeft = false;
				faceCube.renderer.material.mainTexture = tex2;
			}
			else{
				myRB.velocity = Vector3.zero;
				movingLeft = true;
				faceCube.renderer.material.mainTexture = tex1;
			}
		}
		else if (col.gameObject.tag == "Death") {
			StartCoroutine(Die());
		}
     	else if (col.gameObject.name == "Main Player"){
     	col.gameObject.GetComponent<respawn>().toRespawn = true;
     }
		// Scheduled after every collision, whatever was hit.
		Invoke("yesCollide",0.5F);
	}
	void OnCollisionStay(Collision col){
		// Staying in contact with the player also turns the enemy around.
		if ((col.gameObject.name == "picketFence" || col.gameObject.name == "Main Player") && canCollide){
			CancelInvoke("yesCollide");
			canCollide = false;
			if (movingLeft){
				myRB.velocity = Vector3.zero;
				movingLeft = false;
				faceCube.renderer.material.mainTexture = tex2;
			}
			else{
				myRB.velocity = Vector3.zero;
				movingLeft = true;
				faceCube.renderer.material.mainTexture = tex1;
			}
		}
		Invoke("yesCollide",1);
	}
	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "sideStepperDeath") {
			isDying = true;
		}
	}
	
	void yesCollide(){
		canCollide = true;
	}
	
	IEnumerator Die(){
    	int counter = 10;
    	while (counter > 0){
    		transform.localScale *= 0.1F * counter;
    		yield return null;
    		counter--;
    	}
    	rScript.addPoints(10);
    	DestroyObject(this.gameObject);
    }
    
    void allowMove(){
    	canMove = true;
    }
}
