using UnityEngine;

/// <summary>
/// Has no behaviour on its own.
/// </summary>
public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
