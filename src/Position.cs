using UnityEngine;

public class Position : MonoBehaviour {
	public GameObject sp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Logs the BoxCollider centre every frame and needs a BoxCollider on this object.
		print (GetComponent<BoxCollider> ().center + string.Empty );
	}
}
