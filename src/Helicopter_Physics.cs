/*
 * Moves this object each physics step from the Touchcontrols input on mwogController. Forward
 * speed, turn rate and sideways drift each ease toward a target with Mathf.Lerp and are applied in
 * local space with Translate and Rotate. Vertical speed follows the sign of height, which Controls
 * writes. functionBrakes(false) stops all movement, while upDown keeps easing back to zero.
 */
using UnityEngine;

public class Helicopter_Physics : MonoBehaviour {
	public float horizontals;
	public float vertical;
	public float up;
	public float down;
	public float upDown;
	public float forward;
	public float leftRight;
	public float bending;
	public float sides;
	public float height;
	public GameObject mwogController;
	public bool tStart;
	public bool physicsEnables = true;

	/// <summary>
	/// Earning, Time and the GameOver result are reset whenever this object wakes, so the stored
	/// totals and result cover one run.
	/// </summary>
	void Awake () {
		PlayerPrefs.SetString("GameOver", "None");
		PlayerPrefs.SetInt("Earning", 0);
		PlayerPrefs.SetInt("Time",0);
	}
	
	void Start () {
	    
	}

	void FixedUpdate () {
		horizontals = mwogController.GetComponent<Touchcontrols>().Horizontal();
		vertical = mwogController.GetComponent<Touchcontrols>().Vertical();

		if (physicsEnables) {
			if (vertical > 0) { 
				// Lerp moves forward a fraction t of the gap each step: with a 0.02 step, t is
				// 0.004, so starting from 0 it becomes 0.008. The value is applied per step, not
				// scaled by time.
				forward = Mathf.Lerp (forward, 2f, 0.2f*Time.deltaTime);
				transform.Translate (new Vector3 (0, 0, forward));
			}
			if (vertical < 0) { 
				forward = Mathf.Lerp (forward, -2f, 0.2f*Time.deltaTime);
				transform.Translate (new Vector3 (0, 0, forward));
			}
			if (vertical == 0) { 
				// With no input, values ease back to zero faster (0.9 instead of 0.2), so the
				// helicopter slows down rather than stopping at once.
				forward = Mathf.Lerp (forward, 0f, 0.9f*Time.deltaTime);
				transform.Translate (new Vector3 (0, 0, forward));
			}
			
			if (horizontals > 0) { 
				tStart = true;
				leftRight = Mathf.Lerp (leftRight, 0.6f, 0.6f*Time.deltaTime);
				sides = Mathf.Lerp (sides, 0.6f, 0.1f*Time.deltaTime);
				
				transform.Rotate (new Vector3 (0, leftRight, 0));	
				transform.Translate (new Vector3 (sides, 0, 0));	
			}
			if (horizontals < 0) { 
				leftRight = Mathf.Lerp (leftRight, -0.6f, 0.6f*Time.deltaTime);
				sides = Mathf.Lerp (sides, -0.6f, 0.1f*Time.deltaTime);
				
				transform.Rotate (new Vector3 (0, leftRight, 0));	
				transform.Translate (new Vector3 (sides, 0, 0));		
			}
			
			if (horizontals == 0) { 
				leftRight = Mathf.Lerp (leftRight, 0.0f, 0.9f*Time.deltaTime);
				sides = Mathf.Lerp (sides, 0.0f, 0.9f*Time.deltaTime);
				
				transform.Rotate (new Vector3 (0, leftRight, 0));
				transform.Translate (new Vector3 (sides, 0, 0));	
			}
			
			if (height > 0) {
				upDown = Mathf.Lerp (upDown, 0.5f, 0.9f * Time.deltaTime);
				// Rising makes the rigidbody kinematic, and this class never sets it back to
				// false.
				rigidbody.isKinematic = true;
			} else if (height < 0) {
				upDown = Mathf.Lerp (upDown, -0.5f, 0.9f * Time.deltaTime);
				} else {

				upDown = Mathf.Lerp (upDown, 0f, 0.9f * Time.deltaTime);
			}
			
			// Vertical movement is applied even when height is 0, so any remaining upDown fades
			// out smoothly.
			transform.Translate (new Vector3 (0, upDown, 0));
		}
		else {
			// While disabled nothing is translated; upDown only decays, so it restarts near zero
			// when physics is turned back on.
			upDown = Mathf.Lerp (upDown, 0.0f, 2f * Time.deltaTime);
		}
	}

	public void functionBrakes(bool factor){
		physicsEnables = factor;
	}
}
