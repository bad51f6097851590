/*
 * Ends the level as a crash when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class TerrainCrash : MonoBehaviour {

    public timer tm;
    public AudioClip clip;
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            StartCoroutine("playClip");
        }
    }

    /// <summary>
    /// Silences the "Heli" audio and plays the crash clip, then after 0.2 seconds stores the
    /// remaining seconds and "Crash", replacing any earlier result, and loads "Game Over".
    /// </summary>
    IEnumerator playClip() {
        GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().audio.Stop();
        GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().audio.PlayOneShot(clip);
        yield return new WaitForSeconds(0.2f);        
        PlayerPrefs.SetInt("Time", tm.seconds);
        PlayerPrefs.SetString("GameOver", "Crash");
        Application.LoadLevel("Game Over");
        StopCoroutine("playClip");
    }
}
