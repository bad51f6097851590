using UnityEngine;

/// <summary>
/// Shows the Joint's horizontal distance to the current target with one decimal.
/// </summary>
public class Distance : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<TextMesh>().text = GameObject.FindGameObjectWithTag("Luggage").GetComponent<Joint>().difference.ToString("#.0");
	}
}
