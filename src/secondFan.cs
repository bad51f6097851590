using UnityEngine;

/// <summary>
/// Spins about x at 10 degrees per frame, depending on the frame rate.
/// </summary>
public class secondFan : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		gameObject.transform.Rotate(new Vector3(10,0,0));

	}
}
