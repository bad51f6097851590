/*
 * While within 1 unit of sphere, grows this object by 0.1 in x and y per frame until its x scale
 * reaches 1, adding a BoxCollider and setting clickable once per approach. Beyond 1 unit, it
 * shrinks until its x scale reaches 0.7, destroys the collider and clears clickable.
 */
using UnityEngine;

public class ScreenDistance : MonoBehaviour {

	public GameObject sphere;
	private int count;
	public bool clickable;
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (gameObject.transform.position, sphere.gameObject.transform.position) <= 1f) { 
			if(transform.localScale.x < 1f) { 
				transform.localScale += new Vector3(0.1f, 0.1f, 0f);
				// count stops further colliders from being added while the object stays near; it
				// is reset to 0 when the object shrinks.
				if (count == 0) { 
					gameObject.AddComponent<BoxCollider>();
					clickable = true;
					count++;
				}
			}
		}
		
		if (Vector3.Distance (gameObject.transform.position, sphere.gameObject.transform.position) > 1f) {
			if(transform.localScale.x > 0.7f) { 
				transform.localScale -= new Vector3(0.1f, 0.1f, 0f);
				Destroy(gameObject.GetComponent<BoxCollider>());
				clickable = false;
				count = 0;
			}
		}
	}
}
