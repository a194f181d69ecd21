/*
 * Turns a lever handle down over 85 fixed steps once toChange is set, then switches on whichever
 * elevator script the linked object carries.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class switchToggle : MonoBehaviour {
	public bool toChange;
	public GameObject elevator;
	private elevatorScript eleScript;
	private specialElevator spEle;

	public int count=0;
	private bool special;
	
	void Awake() {
		// A name ending in specialElevator plus one letter or digit selects specialElevator; any
		// other object must carry elevatorScript.
		if (Regex.IsMatch(elevator.gameObject.name,@"specialElevator[a-zA-Z0-9]$")) {
			spEle=elevator.GetComponent<specialElevator>();
			special=true;
		}
		else {
			eleScript=elevator.GetComponent<elevatorScript>();
			special=false;
		}
	}

	void FixedUpdate()
	{
		if (toChange) { //start rotating switch handle down
			if (count<85) {
				transform.Rotate(Vector3.left, Time.deltaTime*100);
				count++;
			}
			else if(count==85) { //elevator should be active!!
				if (special) {
					spEle.isEnabled=true;
				}
				else {
					eleScript.isEnabled=true;
				}
			}
		}
	}
}
