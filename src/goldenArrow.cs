/*
 * Colours the arrow yellow once at start by setting the colour of the first material on each of
 * the four assigned objects. All four objects must have a MeshRenderer.
 */
using UnityEngine;

public class goldenArrow : MonoBehaviour {

	//change arrow colours to yellow
	public GameObject element1;
	public GameObject element2;
	public GameObject element3;
	public GameObject element4;

	// Use this for initialization
	void Start () {
		element1.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
		element2.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
		element3.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
		element4.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;
	}

	
}
