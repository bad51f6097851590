/*
 * Runs a timed start-up sequence, then keeps the player on a vertical line. It stores 3.5 under
 * "up" for one second, then 0. Five seconds later it snaps the player to the initials marker's x
 * and z and clears connected. From then on Update holds x and z there until connected is set
 * again.
 */
using UnityEngine;
using System.Collections;

public class HeightRoutine : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The coroutine only writes PlayerPrefs before its first yield. The player and marker
		// lookups below therefore finish before it next uses them.
		StartCoroutine(calleds());
		player = GameObject.FindGameObjectWithTag("Player");
		copter = GameObject.FindGameObjectWithTag("copter");
		initials = GameObject.FindGameObjectWithTag("initials");
		position_x = initials.transform.position.x;
		position_z = initials.transform.position.z;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!connected){
			player.transform.position = new Vector3(position_x, player.transform.position.y, position_z);
		}
	}

	IEnumerator calleds(){
		PlayerPrefs.SetFloat("up", 3.5f);
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetFloat("up", 0);
		yield return new WaitForSeconds(5);
		player.transform.position = new Vector3(position_x, player.transform.position.y, position_z);
		connected = false;
	}

	public float position_x;
	public float position_z;
	public GameObject player;
	public GameObject copter;
	public GameObject initials;
	public bool connected = true;
}
