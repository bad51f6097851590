using UnityEngine;

/// <summary>
/// Keeps the object at a height of 10.3 or above until HeightRoutine reports it connected.
/// </summary>
public class HeightContorl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y <= 10.3f && !GameObject.FindGameObjectWithTag("hud").GetComponent<HeightRoutine>().connected){
			transform.position = new Vector3(transform.position.x, 10.3f, transform.position.z);

		}
	}
}
