/*
 * When a Player enters, stores the timer's seconds and a "LevelComplete" result in PlayerPrefs,
 * then loads the "Game Over" scene.
 */
using UnityEngine;

public class FinishZone : MonoBehaviour {
    public timer tm;
    void OnTriggerEnter(Collider obj) {
        if (obj.gameObject.tag == "Player") {
            PlayerPrefs.SetInt("Time", tm.seconds);
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            Application.LoadLevel("Game Over");
        }
    }
}
