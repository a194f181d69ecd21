/*
 * Watches four targets and shows the lives or points boards only when they are destroyed in the
 * order A, D, B, C, then removes itself once all four are gone.
 */
using UnityEngine;

public class targetCode : MonoBehaviour {
	public GameObject targetA;
	public GameObject targetB;
	public GameObject targetC;
	public GameObject targetD;

	public GameObject lives1;
	public GameObject lives2;
	public GameObject lives3;
	public GameObject points1;
	public GameObject points2;
	public GameObject points3;

	private int state;

	// Use this for initialization
	void Start () {
		state=0;
	}

	void Update () {
		//A
		if (state==0) {
			// Destroyed objects compare equal to null, so each check reads which targets still
			// stand; if D falls before A, state stays 0 and no board appears.
			if (targetA==null && targetB!=null && targetC!=null && targetD!=null) {
				state=1;
			}
		}
		//D
		else if (state==1) {
			if (targetB!=null && targetC!=null && targetD==null) {
				state=2;
			}
		}
		//B
		else if (state==2) {
			if (targetB==null && targetC!=null) {
				state=3;
			}
		}
		//C
		else if (state==3) {
			if (targetC==null) {
				if (GameObject.Find("Main Player").GetComponent<respawn>().isLivesGame()) { //enable lives boards
					lives1.SetActive(true);
					lives2.SetActive(true);
					lives3.SetActive(true);
				}
				else { //enable points boards
					points1.SetActive(true);
					points2.SetActive(true);
					points3.SetActive(true);
				}
			}
		}
		if (targetA==null && targetB==null && targetC==null && targetD==null) {
			DestroyObject(gameObject);
		}
	}
}
