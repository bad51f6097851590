/*
 * A target that is rescued from water by being lifted with a carrier. Entering a Player trigger
 * plays applause and, on Level11, shows a message once for 7 seconds. When pickUp is set from
 * outside, Update parents this object to tBattached, swaps its active collider and sets moveUp.
 * The carrier then moves along its local up while its world height is above -9.849998. A Player
 * trigger while moveUp is set completes the rescue: it updates score and Earning, advances the
 * index, restores the camera and controls, resets the carrier, hides the carrier's parent and
 * deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class Animation_Handler_Water : MonoBehaviour {
	public bool pickUp = false;
	GameObject player;
	public bool Inrange = false;
	public bool lift = false;
	public GameObject tBattached;
	public GameObject carrier;
	public bool moveUp = false;
	public GameObject mainController;
	public GameObject helicopterObject;
	SmoothFollow jsScript;
	public GameObject altiCal;
	public RescueCount rescue;
	public GameObject redBlip;
	public timer tm;
	public Rescuer_Look arhandler;
	public GameObject four;
	public int count;
	public int count2;

	void OnTriggerEnter (Collider other){ 
		// Both blocks test for Player, so on the enter that completes the rescue this first block
		// also runs and replays applause.
		if (other.gameObject.tag == "Player") {
			player = other.gameObject;
			Inrange = true;
			Animation anim = GetComponent <Animation>();
			anim.CrossFade("applause3");

			if (Application.loadedLevelName == "Level11" && count == 0) {
				four.SetActive (true);
				StartCoroutine ("dfour");
				count++;
			}

		}

		//Activates when lifted up, and inside the helicopter reach.
		if (moveUp && other.gameObject.tag == "Player") {
			
			// The steps below run once, because this object is deactivated at the end of the
			// block.
			rescue.ResuedPeople += 1;
			redBlip.gameObject.SetActive(false);
			// count2 limits the scoreboard animation and sound to the first rescue by this
			// instance.
			if (count2 == 0) {
				GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent<Animation> ().CrossFade ("ScoreBox");
				GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent<AudioSource> ().Play ();
				count2++;
			}
			

			PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning")+20);
			
			// The index advances only while it is below total - 1, so it stops at the last entry.
			if (arhandler.i != arhandler.total - 1) { 
				arhandler.i++;
			}
			
			// Looked up again here, because jsScript is not set anywhere else in this class.
			jsScript = GameObject.Find ("heck").GetComponent<SmoothFollow> ();
			// Undoes what Altitude_Calculator set: the follow target returns to jsScript.temp and
			// ready becomes true again.
			jsScript.target = jsScript.temp;
			jsScript.ready = true;

			tm.IncreaseTime();
			
			// Stops the per-frame angle growth in Altitude_Calculator. The prefs below reset the
			// angle to 0 and the height to 11.1, instead of the 5.1 written while rotating.
			altiCal.GetComponent<Altitude_Calculator>().cameraRotation = false;
			PlayerPrefs.SetFloat("camera", 0.0f);
			PlayerPrefs.SetFloat("camHeight", 11.100f);
			
			mainController.gameObject.SetActive(true);
			// true turns helicopter movement back on.
			helicopterObject.gameObject.GetComponent<Helicopter_Physics>().functionBrakes(true);
			

			moveUp = false;
			// Puts the carrier back at local y -9.849998, the same figure the rise check compares
			// with its world height.
			carrier.gameObject.transform.localPosition = new Vector3 (0.4000411f,-9.849998f,-0.3399564f);

			// Hiding the carrier's parent also hides the carrier along with this attached object.
			carrier.transform.parent.gameObject.SetActive(false);


			gameObject.SetActive(false);


		}

		
	}

	void OnTriggerExit(Collider other){ 
		if (other.gameObject.tag == "Player") { 
			
			Animation anim = GetComponent<Animation>();
			anim.CrossFade("run_panik");
	
				}
			
		}	
	IEnumerator resize() {
		yield return new WaitForSeconds (1.5f);

		GameObject.FindGameObjectWithTag ("ScoreBoard").transform.localScale -= new Vector3(10000000000f, 1000000000f, 1000000000f);
		
	}

	IEnumerator dfour(){ 
		//Hides the message after 7 seconds
		yield return new WaitForSeconds (7);
		
		four.SetActive (false);
		
		StopCoroutine ("dfour");

	}
	
	// Update is called once per frame
	void Update () {

		//Activates when the animal is picked up, according to picked up variable.
		if (pickUp) {
			transform.parent = tBattached.transform;
			lift = true;
			gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
			transform.localRotation = Quaternion.Euler(0.0f,0.0f,0.0f);
			// Clearing pickUp here makes the reparenting run on one frame only, and moveUp takes
			// over from the next block.
			pickUp = false;
			moveUp = true;
			// Swaps which collider is active once the target is attached.
			gameObject.GetComponent<SphereCollider>().enabled = false;
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
		}

		//Moves the animal up.
		if (moveUp) {



			//Moves only if the object is not yet at a certain height.
			if (carrier.gameObject.transform.position.y > -9.849998f) {
				// -Vector3.down is up in the carrier's own space, at 1.5 units per second. It
				// moves only on frames when its world y is above -9.849998.
				carrier.transform.Translate (-Vector3.down * Time.deltaTime * 1.5f);
				

			}

		}
		
}


}
