using UnityEngine;

/// <summary>
/// Reports height above the ground and handles obstacle crashes.
/// </summary>
public class HeliControlCS : MonoBehaviour {

	//RaycastHit and Ray object for distance calculation
	public RaycastHit hit;
	public Ray myRay;

	public GameObject crash;

	private GameObject hudCameraObj;
	private HudCameraScript hudScript;
	private int count = 1;
	// Use this for initialization
	void Start () {
		//Set the Ray distance to 0 and getting smooth zommin zoomout
		PlayerPrefs.SetFloat("raydis",0);
		hudCameraObj = GameObject.Find("Hud Camera");
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
		crash.SetActive(false);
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




		// Physics stays kinematic until the up button is pressed.
		if(PlayerPrefs.GetInt("upBtn")==1)
		{
			rigidbody.isKinematic = false;
		}

	}

	void OnCollisionEnter(Collision collision)
	{if(collision.gameObject.tag =="Hardle")
		{
			crash.SetActive(true);
			rigidbody.isKinematic = true;
			Handheld.Vibrate();
			hudScript.consumeLife();
		}
	}

}
