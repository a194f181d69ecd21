/*
 * A target hit by an object named arrow plus one final letter or digit gives five points and
 * disappears.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class targetScript : MonoBehaviour {
	private respawn rScript;

	void Awake () {
		rScript=GameObject.Find("Main Player").GetComponent<respawn>();
	}

	void OnCollisionEnter(Collision col) {
		if (Regex.IsMatch(col.gameObject.name,@"arrow[a-zA-Z0-9]$")) {
			rScript.addPoints(5);
			DestroyObject(gameObject);
		}
	}
}
