/*
 * 
 * This script controls the trajectory and direction of the projectiles the
 * boss launches at the player, as well as the texture sequence and color.
 * 
 */

using UnityEngine;

/// <summary>
/// Homing boss projectile. setEnabled(true) places it 10 units to the right of, above, or to the
/// left of the boss and points it away from the boss. Update moves it forward while turning it
/// toward the player and cycling its textures. Any collision deactivates it.
/// </summary>
public class bossProjectile : MonoBehaviour {
	
    private GameObject player;
    private GameObject boss;

    private bool isEnabled;

    private Vector3 directionV;
    private Quaternion pDirection;

    //used to tell the game what direction to translate the bullet
    //to get it properly in front of the boss.
    public int direction;

    //to change texture sequence.
    public Texture2D[] tex;
    private bool texBool;
    private int index;

    //sounds
    private AudioSource blast;
    private MeshRenderer myMR;

    void Awake() {
        myMR = GetComponent<MeshRenderer>();

        texBool = true;
        player = GameObject.Find("Main Player");
        boss = GameObject.Find("finalBoss");
        blast = GetComponent<AudioSource>();
        index = 0;
    }

    //set directions from the boss.
    public void setEnabled(bool ok) {
        // The renderer is switched on even when the projectile is being disabled.
        myMR.enabled = true;

        isEnabled = ok;

        if (isEnabled) {
            gameObject.SetActive(true);

            if (direction == 0) {
                // TransformPoint uses the boss's rotation and scale, so these 10 units are in the
                // boss's local space. The "above" case uses a plain world offset of 10.
                gameObject.transform.position = boss.transform.TransformPoint(Vector3.right * 10);
            }
            else if (direction == 1) {
                gameObject.transform.position = boss.transform.position + new Vector3(0, 10, 0);
            }
            else {
                gameObject.transform.position = boss.transform.TransformPoint(Vector3.right * -10);
            }

            // Looks at position + (position − boss), the point mirrored away from the boss, so
            // forward points straight out from the boss.
            transform.LookAt((2 * transform.position) - boss.transform.position);

            if (!blast.isPlaying && isEnabled) {
                blast.Play();
            }
        }
        else {
            gameObject.SetActive(false);
        }
    }

    public bool getEnabled() {
        return isEnabled;
    }

	// Update is called once per frame
	void Update () {
        // Spins at 75°/s around its own forward axis and moves forward 6 units/s.
        transform.Rotate(Vector3.forward * Time.deltaTime * 75);
        transform.Translate(Vector3.forward * Time.deltaTime * 6);

        directionV = (player.transform.position - transform.position).normalized;
        pDirection = Quaternion.LookRotation(directionV);

        // The Lerp factor is only deltaTime, so each frame turns about that fraction of the way
        // toward the player. This gives slow homing.
        transform.rotation = Quaternion.Lerp(transform.rotation, pDirection, Time.deltaTime * 1);

        if (texBool) {
            texBool = false;
            // tex must have at least three entries. Indices 0, 1, 2 cycle every 0.1 s, and any
            // further textures are never shown.
            gameObject.renderer.material.mainTexture = tex[index];

            if (index < 2) {
                ++index;
            }
            else {
                index = 0;
            }

            Invoke("changeColor", .1f);
        }

	}

    void changeColor() {
        texBool = true;
    }

    /// <summary>
    /// Any collision deactivates the projectile, whatever the other object is.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        //disable upon hit
        setEnabled(false);
    }
}
