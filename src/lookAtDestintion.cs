/*
 * Keeps this object facing the pickup marker while it is active. After the marker is deactivated
 * and the end marker is active, it faces the world point Vector3.down, which is (0,-1,0).
 */
using UnityEngine;

public class lookAtDestintion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Both markers are looked up here while still active, because tag lookup cannot find them
		// once deactivated.
		initialPostion = GameObject.FindGameObjectWithTag("initialPosition");
		endPosition = GameObject.FindGameObjectWithTag("endPosition");
	}
	
	// Update is called once per frame
	void Update () {
		if(initialPostion.activeSelf){
			gameObject.transform.LookAt(initialPostion.transform.position);
		}else{ 
		if(endPosition.activeSelf){
			gameObject.transform.LookAt(Vector3.down);
		}
		}
	}
	private GameObject initialPostion;
	private GameObject endPosition;
}
