/*
 * Handles crashing and finishing for the helicopter. It keeps a respawn checkpoint of the joint,
 * junction and model positions. Touching the environment or water either pauses the game and
 * offers a save-me prompt, or blows the helicopter apart and loads the Game Over scene. Retries
 * are counted in PlayerPrefs: GlobalRetry persists and defaults to 3, while LocalRetry is reset to
 * 1 on each load. Reaching the end zone records the time and loads Game Over as LevelComplete.
 */
using UnityEngine;
using System.Collections;

public class HeliDest : MonoBehaviour {
	public GameObject[] heliparts;
	public GameObject explosion;
	public AudioClip exp;
	public timer tm;
	public GameObject gameover;
	public static bool saveMeExchange = false;
	public GameObject saveMe;
	public Vector3 parentHingePosition;
	public Vector3 junctionPosition;
	public Vector3 model;
	/// <summary>
	/// Cleared on a crash so the checkpoint is not moved to the wreck position; saveMeYes sets it
	/// again.
	/// </summary>
	bool updatePositon = true;
	 Helicopter_Physics physics;
	public GameObject pause;
	 /// <summary>
	 /// Fixed world points searched by nearestLocation.
	 /// </summary>
	 Vector3[] locations = new Vector3[]{
		new Vector3 ( 00.00f, 16.70f, 00.00f),
		new Vector3 ( 00.00f, 17.00f, -205.00f),
		new Vector3 ( 308.00f, 17.00f, -205.00f),
		new Vector3 ( 570.00f, 17.00f, -131.00f),
		new Vector3 ( 358.00f, 17.00f, 155.00f),
		new Vector3 ( 450.00f, 17.00f, 450.00f),
		new Vector3 ( 330.00f, 16.70f, 620.00f),
		new Vector3 ( 330.00f, 16.70f, 980.00f),
		new Vector3 (-153.50f, 16.70f, 1020.00f),
		new Vector3 (-053.50f, 16.70f, 1197.00f),
		new Vector3 (-520.00f, 16.70f, 1149.00f),
		new Vector3 (-535.00f, 16.70f, 626.00f),
		new Vector3 (-635.00f, 16.70f, 204.00f),
		new Vector3 (-572.00f, 16.70f, -175.00f),
	};
	void Awake()
	{	print(locations[2]);
		PlayerPrefs.SetInt("LocalRetry", 1);
		// The prompt is found by tag while it is still active and only then hidden, because tag
		// lookup does not find inactive objects.
		saveMe = GameObject.FindGameObjectWithTag("Save Me");
		saveMe.SetActive(false);
		parentHingePosition = GameObject.FindGameObjectWithTag("joint").transform.position;
		junctionPosition = GameObject.FindGameObjectWithTag ("junction").transform.position;
		model = transform.position;
		physics = GameObject.FindGameObjectWithTag("joint").GetComponent<Helicopter_Physics>();
	}
	void LateUpdate()
	{
		// The checkpoint only advances after a 40-unit move. For example, a joint going from
		// (0,17,0) to (30,17,30) has moved about 42.4 units, so all three positions are
		// recaptured.
		if(updatePositon)
		if (Vector3.Distance(parentHingePosition, GameObject.FindGameObjectWithTag("joint").transform.position) > 40f){
						parentHingePosition = GameObject.FindGameObjectWithTag ("joint").transform.position;
						junctionPosition = GameObject.FindGameObjectWithTag ("junction").transform.position;
						model = transform.position;
				}
	}
	public void OnTriggerEnter(Collider other)
	{if(other.gameObject.tag == "Environment" || other.gameObject.tag=="water")
		{


			// Controls are zeroed and braking is changed before any retry decision, so the
			// helicopter stops responding while the outcome is chosen.
			updatePositon = false;
			physics.functionBrakes(false);
			physics.horizontals = 0;
			physics.vertical = 0;

			if(PlayerPrefs.GetInt("GlobalRetry", 3) >0){
				if(PlayerPrefs.GetInt("LocalRetry", 1) >0){
					// Pausing time freezes physics and scaled waits until the player answers. Both
					// saveMeYes and saveMeNo restore a time scale of 1.
					Time.timeScale = 0f;
					if(pause == null){
						pause = GameObject.Find("Pause Button");
					}
					pause.SetActive(false);
					saveMe.SetActive(true);
				
				}
				else if(PlayerPrefs.GetString ("GameOver") =="None")
				{
					// Forloop to Iterate through all the parts of the Helicopter
					for(int i=0; i<heliparts.Length;i++){
						// Add Rigidbody	Component
						heliparts[i].gameObject.AddComponent<Rigidbody>();
						// Each part gets its own new Rigidbody so physics takes over. It is then
						// pushed away from the helicopter with force 500, radius 15 and upward
						// modifier 1.
						heliparts[i].rigidbody.AddExplosionForce(500, gameObject.transform.position, 15.0f, 1.0f);
					}
					GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().Stop();
					GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().PlayOneShot(exp);
					// Instantiate Explosion Prefab
					Instantiate(explosion, transform.position, Quaternion.identity);
					
					// The explosion path runs only while the stored GameOver value is "None"; des
					// later writes "Crash".
					StartCoroutine(des());

				}
			}

			else if(PlayerPrefs.GetString ("GameOver") =="None")
			{
				// Forloop to Iterate through all the parts of the Helicopter
				for(int i=0; i<heliparts.Length;i++){
					// Add Rigidbody	Component
					heliparts[i].gameObject.AddComponent<Rigidbody>();
					heliparts[i].rigidbody.AddExplosionForce(500, gameObject.transform.position, 15.0f, 1.0f);
				}
				GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().Stop();
				GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().PlayOneShot(exp);
				// Instantiate Explosion Prefab
				Instantiate(explosion, transform.position, Quaternion.identity);
				
				StartCoroutine(des());
				
			}
		}



	}

	/// <summary>
	/// Shows the game-over object, then waits 1.5 seconds of scaled time. It then stores the
	/// timer's seconds and the crash result for the Game Over scene.
	/// </summary>
	IEnumerator des()
	{
		gameover.SetActive(true);
		gameover.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		PlayerPrefs.SetInt("Time", tm.seconds);
		PlayerPrefs.SetString ("GameOver", "Crash");
		Application.LoadLevel("Game Over");
	}
	public void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag=="Endzone")
		{
			PlayerPrefs.SetInt("Time", tm.seconds);
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			Application.LoadLevel("Game Over");
		
		}
	}

	/// <summary>
	/// Spends one retry from each counter. For example, GlobalRetry 3 becomes 2 and LocalRetry 1
	/// becomes 0, so the next crash in this scene skips the prompt and explodes. It then moves the
	/// three parts back to the checkpoint and clears every physics input.
	/// </summary>
	public void saveMeYes()
	{
		saveMe.SetActive(false);
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("GlobalRetry", PlayerPrefs.GetInt("GlobalRetry", 3)-1);
		PlayerPrefs.SetInt("LocalRetry", PlayerPrefs.GetInt("LocalRetry", 1)-1);
		GameObject.FindGameObjectWithTag("joint").transform.position = parentHingePosition;
		GameObject.FindGameObjectWithTag("junction").transform.position = junctionPosition;
		GameObject.FindGameObjectWithTag("model").transform.position = model;
		updatePositon = true;
		physics.functionBrakes(true);
		physics.horizontals = 0;
		physics.vertical = 0;
		physics.forward = 0;
		physics.leftRight = 0;
		physics.height = 0;
}
	/// <summary>
	/// Declining leaves both retry counters unchanged and goes straight to the explosion path.
	/// </summary>
	public void saveMeNo(){
		saveMe.SetActive(false);

		Time.timeScale = 1f;

		if(PlayerPrefs.GetString ("GameOver") =="None"){
			// Forloop to Iterate through all the parts of the Helicopter
			for(int i=0; i<heliparts.Length;i++){
				// Add Rigidbody	Component
				heliparts[i].gameObject.AddComponent<Rigidbody>();
				heliparts[i].rigidbody.AddExplosionForce(500, gameObject.transform.position, 15.0f, 1.0f);
			}
			GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().Stop();
			GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().PlayOneShot(exp);
			// Instantiate Explosion Prefab
			Instantiate(explosion, transform.position, Quaternion.identity);
			StartCoroutine(des());
			
		}
		

	}

	/// <summary>
	/// Linear scan for the closest location to the joint. On a tie, the earlier entry wins.
	/// </summary>
	Vector3 nearestLocation(){
		Vector3 nearest = locations[0];
		float nearestDistance = Vector3.Distance(GameObject.FindGameObjectWithTag("joint").transform.position, locations[0]);
		for(int i = 1; i<locations.Length; i++){
			float current = Vector3.Distance(GameObject.FindGameObjectWithTag("joint").transform.position, locations[i]);
			if(current < nearestDistance){
				nearest = locations[i];
				nearestDistance = current;
			}
		}
		return nearest;
	}
}
