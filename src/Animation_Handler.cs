/*
 * A rescue target that reacts to the player's trigger: entering plays an applause clip and records
 * the player, and leaving returns it to idle. Once pickUp is set from outside, Update moves it
 * forward each frame. When it comes within 10 units of the recorded player, it counts the rescue,
 * adds 20 to the stored Earning, advances the Rescuer_Look index, restores the joypad and camera
 * follow, turns helicopter physics back on, adds time and then deactivates itself. On Level1, two
 * messages are each shown once and hidden again after 7 seconds by coroutines.
 */
using UnityEngine;
using System.Collections;

public class Animation_Handler : MonoBehaviour {
	public bool pickUp = false;
	GameObject player;
	public bool Inrange = false;
	public RescueCount rescue;
	public GameObject redBlip;
	public GameObject physicsEngine;
	public GameObject joypad;
	public SmoothFollow smf;
	public Rescuer_Look arhandler;
	public timer tm;
	public GameObject two;
	public GameObject three;
	/// <summary>
	/// scount and tcount make each Level1 message appear at most once for this instance.
	/// </summary>
	int scount;
	int tcount;
	public int count2;


	void OnTriggerEnter (Collider other){ 

		if (other.gameObject.tag == "Player") {
			player = other.gameObject;
			Inrange = true;

			//Level 1 player at the action zone, new checkpoint message appears once.
						if (Application.loadedLevelName == "Level1" && scount == 0) {
								two.SetActive (true);
								// Started by name, so the string has to match the coroutine method
								// name exactly.
								StartCoroutine ("done");
								scount++;
						}


			Animation anim = GetComponent <Animation>();
			anim.CrossFade("applause3");

		}
	}

	IEnumerator done(){ 
	//Hides the message after 7 seconds
	yield return new WaitForSeconds (7);

	two.SetActive (false);

	StopCoroutine ("done");


}

	IEnumerator dtwo(){ 
		//Hides the message after 7 seconds
		yield return new WaitForSeconds (7);
		
		three.SetActive (false);

		StopCoroutine ("dtwo");
				
				
	}

	void OnTriggerExit(Collider other){ 

		if (other.gameObject.tag == "Player") { 

			Animation anim = GetComponent<Animation>();
			anim.CrossFade("idle1");

		}

	}

	IEnumerator resize() {
		yield return new WaitForSeconds (1.5f);

		GameObject.FindGameObjectWithTag ("ScoreBoard").transform.localScale -= new Vector3(10000000000f, 10000000000f, 10000000000f);

	}

	void Update () {



		
		// player is only assigned in OnTriggerEnter, so the player must have entered the trigger
		// before pickUp is set.
		if (pickUp) {

						//level 1 indiviual that is being saved is being picked up.
						if (Application.loadedLevelName == "Level1" && tcount == 0) {
								three.SetActive (true);
								StartCoroutine ("dtwo");
								tcount++;
						}

				gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 0.9f);
			
			// Closing to under 10 units completes the rescue in that same frame.
			if (Vector3.Distance (gameObject.transform.position, player.transform.position) < 10) {

					// count2 limits the scoreboard animation and sound to the first rescue by this
					// instance.
					if (count2 == 0) {
						GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent<Animation> ().CrossFade ("ScoreBox");
						GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent<AudioSource> ().Play ();

						count2++;

					}
				// Deactivating stops later Update calls, so the block runs once, but the
				// statements below still execute this frame.
				gameObject.SetActive (false);

				rescue.ResuedPeople += 1;

				redBlip.gameObject.SetActive (false);
				smf.ready = true;

				joypad.SetActive (true);
				joypad.GetComponent<Controls>().altitudeReset();  
					joypad.transform.GetChild(2).GetComponent<Touchcontrols>().ControlsReset();

				PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning")+20);

				// The index advances only while it is below total - 1. With total 3 it goes 0, 1,
				// 2 and then stays at 2.
				if (arhandler.i != arhandler.total - 1) { 
					arhandler.i++;
				}

				// true turns Helicopter_Physics movement back on after Altitude_Calculator turned
				// it off.
				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(true);

				tm.IncreaseTime();
			}
			}
	}
}
