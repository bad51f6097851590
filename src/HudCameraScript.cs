using UnityEngine;

/// <summary>
/// HUD of the cargo levels: counts lives and ends the run on the last life or on delivery.
/// </summary>
public class HudCameraScript : MonoBehaviour {
	public int lives = 3;
	// Set by Joint when the load is hooked.
	public bool statposition;
	// Set by Joint two seconds after the load reaches its drop point.
	public bool endPosition;
	bool ended;

	void Update () {
		if (endPosition && !ended) {
			finish("LevelComplete");
		}
	}

	public void consumeLife () {
		lives--;
		if (lives <= 0) {
			finish("Crash");
		}
	}

	void finish (string result) {
		ended = true;
		PlayerPrefs.SetString("GameOver", result);
		Application.LoadLevel("Game Over");
	}
}
