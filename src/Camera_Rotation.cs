using UnityEngine;

/// <summary>
/// Publishes the menu's horizontal drag as the "x" pref, which Origin and Main_Menu_Controller read.
/// </summary>
public class Camera_Rotation : MonoBehaviour {
	public float speed = 0.1f;

	void Update () {
		float x = 0;
		// Only the first touch counts, and only while it moves.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			x = Input.GetTouch(0).deltaPosition.x * speed;
		}
		PlayerPrefs.SetFloat("x", x);
	}

	// Turned off, it leaves no drag behind for Origin and the picker to keep turning by.
	void OnDisable () {
		PlayerPrefs.SetFloat("x", 0);
	}
}
