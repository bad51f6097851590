/*
 * Each frame, casts a ray straight down from this object, ignoring layer 10, and shows the hit
 * distance on a text mesh, coloured by distance band, while showing or hiding two children of the
 * controller. When the ray hits an object tagged "Water Zone" between 10 and 20 units away, it
 * points the shared SmoothFollow camera at the officer, stops helicopter physics, hides the
 * controller and lowers the officer. cameraRotation then stays set and the angle grows every
 * frame, written to PlayerPrefs, until Animation_Handler_Water clears the flag.
 */
using UnityEngine;

public class Altitude_Calculator : MonoBehaviour {

	public GameObject altitude;
	public RaycastHit hit;
	Vector3 fwd;
	public GameObject anchorPoint;
	public GameObject officier;
	public GameObject controller;
	public GameObject physicsEngine;
	public bool cameraRotation;
	public float angle;
	SmoothFollow jsScript;

	// Use this for initialization
	void Start () {
		jsScript = GameObject.Find ("heck").gameObject.GetComponent<SmoothFollow> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Mask with every layer set except layer 10, so colliders on layer 10 never stop the ray.
		int layerMask = ~(1 << 10);
		// Local down turned into world space, so the ray tilts with the object.
		Vector3 downRay = transform.TransformDirection(Vector3.down);

		if (Physics.Raycast (transform.position, downRay, out hit, Mathf.Infinity, layerMask)) {
						altitude.GetComponent<TextMesh> ().text = hit.distance.ToString ("0.0");

		

			
			// Below 1 unit, children 1 and 2 of the controller are hidden; they come back as soon
			// as the distance reaches 1.
			if (hit.distance < 1f) { 
				
					controller.transform.GetChild(1).gameObject.SetActive(false);
					controller.transform.GetChild(2).gameObject.SetActive(false);
				
			} else { 
				
				controller.transform.GetChild(1).gameObject.SetActive(true);
				controller.transform.GetChild(2).gameObject.SetActive(true);
			}

			// Bands: 10 to 20 is green, above 20 yellow, below 10 red; for example 9.9 gives red
			// and 20.0 still gives green.
			if (hit.distance >= 10.0f && hit.distance <= 20.0f) { 
				
				altitude.GetComponent<TextMesh> ().color = new Color (0, 1, 0, 1);
			} else if (hit.distance > 20.0f) { 
				
				altitude.GetComponent<TextMesh> ().color = Color.yellow;
			} else { 
				
				altitude.GetComponent<TextMesh> ().color = new Color (1, 0, 0, 1);
			}
			
			Debug.DrawLine (transform.position, hit.point, Color.red);

			// Uses the same 10 to 20 band as green. It runs on every frame inside that band, so
			// the officer keeps sinking 1.5 units per second while it holds.
			if (hit.collider.gameObject.tag == "Water Zone" && hit.distance >= 10.0f && hit.distance <= 20.0f) { 
			
				jsScript.target = officier.transform;
				jsScript.ready = false;
				cameraRotation = true;

				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(false);
				anchorPoint.SetActive(true);
				officier.GetComponent<Animation>().Stop ();
				controller.SetActive(false);

				
				
				officier.transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
				
				
			}



				}

		if (cameraRotation) {
			// angle is increased before the call, by 0.5 per frame, so the turning speed follows
			// the frame rate.
			rotateCamera (angle += 0.5f);
		}
	}

	/// <summary>
	/// Only stores the angle and a fixed height of 5.1 in PlayerPrefs for other code to read.
	/// </summary>
	public void rotateCamera(float angle){ 

		PlayerPrefs.SetFloat ("camera", angle);
		PlayerPrefs.SetFloat ("camHeight", 5.1f);
		

	}
}
