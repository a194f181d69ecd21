/*
 * 
 * This script causes the pellets the boss drops from its body. They reset every
 * five seconds.
 * 
 */

using UnityEngine;

/// <summary>
/// Pellet that flies forward at 80 units/s. Every 5 s it jumps back under the boss and replays its
/// sound. It destroys itself once the boss is gone.
/// </summary>
public class bossSpit : MonoBehaviour {
	
    public GameObject boss;
    private AudioSource blast;

    void Start() {
        blast = GetComponent<AudioSource>();
        resetPosition();
    }

    void Update() {
        transform.Translate(Vector3.forward * Time.deltaTime * 80);
    }

    private void resetPosition() {
        // A destroyed boss compares equal to null, which ends the 5 s loop and removes the pellet.
        if (boss != null) {
            // This rotation is overwritten two lines below, so the pellet ends up with the boss's
            // full rotation.
            transform.eulerAngles = new Vector3(0, boss.transform.rotation.eulerAngles.y, 0);
            blast.Play();
            // The spawn point is 5 units ahead of the boss in its local space, then 10 units below
            // in world space.
            transform.position = boss.transform.TransformPoint(Vector3.forward * 5) + new Vector3(0, -10, 0);
            transform.rotation = boss.transform.rotation;
            // Reschedules itself. The loop starts from Start.
            Invoke("resetPosition", 5);
        }
        else {
            Destroy(this.gameObject);
        }
    }

}
