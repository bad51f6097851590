/*
 * Scales whatever most recently entered this trigger according to how near it is to this object's
 * first child, stepping all three axes by 0.1 per frame. OnTriggerEnter stores the entering object
 * and the child, and Update reads them each frame while range is true.
 */
using UnityEngine;

public class SizeHandler : MonoBehaviour {

	public Transform child;
	public GameObject entered;
	public bool range=false;

	public void OnTriggerEnter (Collider other)
	{
		range = true;
		entered = other.gameObject;
		// GetChild(0) needs this object to have at least one child.
		child = gameObject.transform.GetChild (0);
		print (""+Vector3.Distance(entered.gameObject.transform.position,child.gameObject.transform.position)+"");
	
	}

	public void OnTriggerExit (Collider other){
		range = false;
	}

	// Update is called once per frame
	void Update () {
		if (range == true) {
			// The distance is measured to the first child, not to this object's own position.
			float distance =Vector3.Distance(entered.gameObject.transform.position,child.gameObject.transform.position);

			print (""+Vector3.Distance(entered.gameObject.transform.position,child.gameObject.transform.position)+"");
			if(distance<=0.5f && distance >0.4f){

					if (entered.gameObject.transform.localScale.x <= 1.0f) {
						
						if (entered.gameObject.transform.localScale.x >= 1.0f) {
							entered.gameObject.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
						
						}
					
					} else if (entered.gameObject.transform.localScale.x >= 1.2f) {
						// Above 1.2 the scale steps down by 0.1 each frame while the distance
						// stays in this band.
						entered.gameObject.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
						
				}

			}
			else if(distance<=0.4f && distance >0.2f){
				
				// Grows up to 1.3 and shrinks only above 1.4, so a scale between the two holds.
				if (entered.gameObject.transform.localScale.x <= 1.3f) {
					entered.gameObject.transform.localScale += new Vector3 (0.1f,0.1f,0.1f);
				}
				else if (entered.gameObject.transform.localScale.x > 1.4f) {
					entered.gameObject.transform.localScale -= new Vector3 (0.1f,0.1f,0.1f);

				}
				
			} 
		} 
		else {
			// This prints every frame while range is false.
			print ("NOne");
		}
	}
	}
