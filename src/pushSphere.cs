using UnityEngine;

public class pushSphere : MonoBehaviour {
	Rigidbody myRB;
	
	public void applyForce(Vector3 vec){
		myRB.AddForce(vec * 50);
	}	
	
	// Use this for initialization
	void Awake () {
		myRB = GetComponent<Rigidbody>();	
	}
}
