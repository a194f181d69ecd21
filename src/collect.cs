/*
 * On the player: takes the pick-ups that the controller touches. A child of pointUps adds 10
 * points, a child of lifeUps adds a life, the golden arrows (the pick-up that carries goldenArrow)
 * make every arrow of the bow golden, and the wingShoes, runShoes and stunPowerUp pick-ups turn on
 * what the cheat start turns on. The pick-up then disappears, and the blip on LivesText sounds.
 */
using UnityEngine;

public class collect : MonoBehaviour {
	public GameObject bow;
	/// <summary>
	/// Set by menus when the cheat start has already given the power-ups.
	/// </summary>
	public bool cheated;
	private respawn rScript;
	private FPSInputController fpsIC;
	private stun stunScript;
	private blip hudBlip;

	void Awake () {
		rScript = GetComponent<respawn>();
		fpsIC = GetComponent<FPSInputController>();
		stunScript = GetComponent<stun>();
		hudBlip = GameObject.Find("LivesText").GetComponent<blip>();
	}

	public void setCheated() {
		cheated = true;
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {
		GameObject pickUp = hit.gameObject;
		Transform group = pickUp.transform.parent;
		if (group != null && group.name == "pointUps") {
			rScript.addPoints(10);
		}
		else if (group != null && group.name == "lifeUps") {
			rScript.numLives++;
		}
		else if (pickUp.GetComponent<goldenArrow>() != null) {
			GameObject[] arrows = bow.GetComponent<arrowController>().arrows;
			for (int i = 0; i < arrows.Length; i++) {
				arrows[i].GetComponent<arrowScript>().setGolden();
			}
		}
		else if (pickUp.name == "wingShoes") {
			fpsIC.wingShoes = true;
		}
		else if (pickUp.name == "runShoes") {
			fpsIC.canRun = true;
		}
		else if (pickUp.name == "stunPowerUp") {
			stunScript.enabled = true;
		}
		else {
			return;
		}
		hudBlip.playSound();
		Destroy(pickUp);
	}
}
