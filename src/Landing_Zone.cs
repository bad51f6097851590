using UnityEngine;

/// <summary>
/// Has no behaviour; it can be used as a marker on the landing zone.
/// </summary>
public class Landing_Zone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
