/*
 * When the player enters this trigger, it hides the zone's parent, sets each person's pickUp flag
 * and walk animation, calls functionBrakes(false), clears scr.ready and hides the joypad.
 */
using UnityEngine;

public class Helidropzone : MonoBehaviour {
	public GameObject[] peoples;
	public GameObject physicsEngine;
	public GameObject joypad;
	public SmoothFollow scr;

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag=="Player")
		{
			transform.parent.gameObject.SetActive(false);
			for(int i=0; i<peoples.Length; i++)
			{
				peoples[i].GetComponent<Animation_Handler>().pickUp = true;
				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(false);
				scr.ready = false;
			joypad.SetActive(false);
				peoples[i].animation.CrossFade("walk_panik");
			}
		}
	
	}
}
