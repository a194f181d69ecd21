/*
 * 
 * This script is located in the final bossfield area that determines each
 * time the boss hits the collider. It tells the final boss script where
 * the boss is.
 * 
 */

using UnityEngine;

/// <summary>
/// Trigger in the final boss area. Each time the object named FinalBossParent enters, it tells the
/// finalBoss script to read location data.
/// </summary>
public class bossLocation : MonoBehaviour {
	
    private finalBoss fbScript;

    void Awake() {
        // Looked up once. FinalBossParent must exist, be active, and carry a finalBoss component
        // when the scene loads.
        fbScript = GameObject.Find("FinalBossParent").GetComponent<finalBoss>();
    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.name == "FinalBossParent") {
            fbScript.getLocationData();
        }
    }
}
