/*
 * Runs the final boss from FinalBossParent. bossSensor reports the corridor (X or Y) and lane (0
 * to 2) of the tile the player steps on, and the boss moves at speed toward its stop for that
 * lane (xStops and yStops, set in the scene). Each time it passes a bossLocation trigger,
 * getLocationData takes the nearest stop as where it now is; once that is the reported stop it
 * halts, turns to the player and launches a projectile that is not enabled yet. When every
 * final-boss weak point is out of hit points, the win screen shows. resetFB puts the boss back as
 * it was when the fight started.
 */
using UnityEngine;

public class finalBoss : MonoBehaviour {
	public GameObject[] xStops;
	public GameObject[] yStops;
	public float speed;
	public GameObject[] projectiles;
	public GameObject[] weakPoints;
	private GameObject player;
	private menus menuScript;
	private GameObject target;
	private GameObject location;
	private Vector3 initPos;
	private Quaternion initRotation;
	private bool dead;

	void Start () {
		player = GameObject.Find("Main Player");
		menuScript = GameObject.Find("Game Variables").GetComponent<menus>();
		initPos = transform.position;
		initRotation = transform.rotation;
		dead = false;
		resetFB();
	}

	public void getReport(bool XOrY, int num) {
		if (XOrY) {
			target = yStops[num];
		}
		else {
			target = xStops[num];
		}
	}

	public void getLocationData() {
		location = nearest(yStops, nearest(xStops, null));
		if (location == target) {
			transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));
			bool fired = false;
			for (int i = 0; i < projectiles.Length && !fired; i++) {
				bossProjectile bp = projectiles[i].GetComponent<bossProjectile>();
				if (!bp.getEnabled()) {
					bp.setEnabled(true);
					fired = true;
				}
			}
		}
	}

	GameObject nearest(GameObject[] stops, GameObject best) {
		for (int i = 0; i < stops.Length; i++) {
			if (best == null || Vector3.Distance(stops[i].transform.position, transform.position)
				< Vector3.Distance(best.transform.position, transform.position)) {
				best = stops[i];
			}
		}
		return best;
	}

	void FixedUpdate () {
		bool alive = false;
		for (int i = 0; i < weakPoints.Length; i++) {
			if (weakPoints[i].GetComponent<MBWeakPoint>().hitPoints > 0) {
				alive = true;
			}
		}
		if (!alive && !dead) {
			dead = true;
			menuScript.fBossDead();
		}

		if (target != null && location != target) {
			Vector3 way = target.transform.position - transform.position;
			transform.position = transform.position + way.normalized * Mathf.Min(speed * Time.deltaTime, way.magnitude);
		}
	}

	public void resetFB() {
		transform.position = initPos;
		transform.rotation = initRotation;
		target = null;
		location = null;
		for (int i = 0; i < projectiles.Length; i++) {
			projectiles[i].GetComponent<bossProjectile>().setEnabled(false);
		}
	}
}
