/*
 * Passes the player's entry to the elevator as a request: identity 0 asks for low, 1 for middle,
 * and any other value for high.
 */
using UnityEngine;

public class spEleTrigger : MonoBehaviour {

	public GameObject specialElevator;
	private specialElevator spEleScript;
	public int identity;
	
	void Start(){
		spEleScript = this.specialElevator.GetComponent<specialElevator>();
	}
	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "Main Player"){
			if (identity == 0){ spEleScript.setLowOverride(); }
			else if (identity == 1){ spEleScript.setMidOverride(); }
			else { spEleScript.setHighOverride(); }
		}
	}
}
