/*
 * Start and Update are empty, so the behaviour does nothing.
 */
using UnityEngine;

public class oculusRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
