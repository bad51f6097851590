using UnityEngine;

/// <summary>
/// Turns 10 degrees per frame, so the speed depends on the frame rate.
/// </summary>
public class TopRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate (new Vector3 (0, 10, 0));
	}
}
