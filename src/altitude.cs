using UnityEngine;

/// <summary>
/// Writes height above the ground to raydis, the same way HeliControlCS does; if both run, the last
/// writer wins.
/// </summary>
public class altitude : MonoBehaviour {
	
	//RaycastHit and Ray object for distance calculation
	public RaycastHit hit;
	public Ray myRay;
	private GameObject hudCameraObj;
	private HudCameraScript hudScript;
	// Use this for initialization
	void Start () {
		//Set the Ray distance to 0 and getting smooth zommin zoomout
		PlayerPrefs.SetFloat("raydis",0);
		hudCameraObj = GameObject.Find("Hud Camera");
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		//draw a Ray from the helicopter point to going down side>
		if(Physics.Raycast (transform.position, -fwd, out hit))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			PlayerPrefs.SetFloat("raydis",hit.distance);
		}
		
		
	}


}
