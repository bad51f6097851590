using UnityEngine;

public class Load : MonoBehaviour {

	// Use this for initialization

	void Start () {
		// Switches to the main menu after a fixed 10 seconds.
		Invoke ("loading", 10);
	}

	public void loading(){
		Application.LoadLevel ("Main Menu");
	}
}
