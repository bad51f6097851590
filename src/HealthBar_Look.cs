using UnityEngine;

/// <summary>
/// Turns the object to face the same way as the main camera each frame, so the bar reads flat on
/// screen.
/// </summary>
public class HealthBar_Look : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		//this code you will use a lot for making Gameobjects always face a direction based on the camera
		transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.forward,//position to look at
		                 Camera.main.transform.rotation * Vector3.up);//up direction

       
	}
}
