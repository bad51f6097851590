/*
 * Deactivates any object tagged People that enters this trigger.
 */
using UnityEngine;

public class LoadPeople : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag=="People")
		{
			other.gameObject.SetActive(false);
		}
	}
}
