/*
 * Ends the level as a crash when a collider tagged "Player" hits this object.
 */
using UnityEngine;
using System.Collections;

public class ShipCrash : MonoBehaviour {

    public timer tm;
    public AudioClip clip;
    void OnCollisionEnter(Collision enter) {
        if (enter.gameObject.tag == "Player") {
            StartCoroutine("playClip");
        }
    }

    /// <summary>
    /// Stops the "Heli" audio and plays the crash clip, waits 0.2 seconds, then records the
    /// remaining seconds with "Crash", replacing any earlier result, and loads "Game Over".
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
