/*
 * 
 * This script plays the sound for the HUD indicator
 * if it is not playing already.
 * 
 */

using UnityEngine;

public class blip : MonoBehaviour {
	
    private AudioSource sound;

    void Awake() {
        sound = GetComponent<AudioSource>();
    }

    /// <summary>
    /// A call made while the sound is already playing is ignored rather than restarting it.
    /// </summary>
    public void playSound() {
        if (!sound.isPlaying) {
            sound.Play();
        }
    }
}
