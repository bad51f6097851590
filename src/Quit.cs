using UnityEngine;

/// <summary>
/// The Escape key, which is the Android back button, quits at once.
/// </summary>
public class Quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Escape)){
			
			Application.Quit();
		}

	}

}
