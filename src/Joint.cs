/*
 * Guides the player to a pickup point and then to a drop-off point, and hooks the cargo on
 * arrival. Each frame the locater turns toward whichever marker is active and difference stores
 * their horizontal distance. Touching the hook swaps from the pickup markers to the destination
 * markers and adds a FixedJoint. Touching Cube2 destroys jointt and, after 2 seconds, tells the
 * HUD the end position is reached.
 */
using UnityEngine;
using System.Collections;


public class Joint : MonoBehaviour 
{

	public GameObject jointt;
	private GameObject hudCameraObj;
	private HudCameraScript hudScript;

	public GameObject ring;
	public GameObject StartSign;
	public GameObject EndSign;
	private GameObject destinationRings;

	private GameObject endPostion;
	private GameObject initialRing;

	private GameObject initialPosition;

	public GameObject left;
	public GameObject right;
	public GameObject forward;
	public GameObject reverse;

	void Start () 
	{
		hudCameraObj = GameObject.Find("Hud Camera");
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
		ring.SetActive (true);
		StartSign.SetActive (true);
		EndSign.SetActive (false);
		PlayerPrefs.SetInt ("GreenSign",0);

		PlayerPrefs.SetInt("attached",0);
		// These objects are found by tag before being deactivated, because tag lookup cannot find
		// inactive objects later.
		endPostion = GameObject.FindGameObjectWithTag ("endPosition");
		destinationRings = GameObject.FindGameObjectWithTag ("destination");
		initialRing = GameObject.FindGameObjectWithTag("initialRing");
		initialPosition = GameObject.FindGameObjectWithTag("initialPosition");
		destinationRings.SetActive (false);
		endPostion.SetActive (false);



		locater = GameObject.FindGameObjectWithTag("locater");

	}



	
	void Update () {
		// The pickup marker is deactivated once the hook connects, which switches tracking to the
		// end marker.
		if(initialPosition.activeSelf){	
		locater.transform.LookAt(initialPosition.transform.position);
		
		// Only x and z are used, so height is ignored. For example, locater at (0,y,0) and target
		// at (3,y,4) give a difference of 5.
		difference = Mathf.Abs(Vector2.Distance (new Vector2(locater.transform.position.x, locater.transform.position.z),
		                                         new Vector2(initialPosition.transform.position.x,
		            initialPosition.transform.position.z)));
				}    else        {      
		if(endPostion.activeSelf){
			locater.transform.LookAt(endPostion.transform.position);
		
			difference = Mathf.Abs(Vector2.Distance (new Vector2(locater.transform.position.x, locater.transform.position.z),
		          new Vector2(endPostion.transform.position.x, endPostion.transform.position.z)));}

		       }
	}

	void OnTriggerEnter (Collider other)
	{if(other.collider.name == "hook")
		{
			// Setting connected stops HeightRoutine from pinning the player's x and z.
			GameObject.FindGameObjectWithTag("hud").GetComponent<HeightRoutine>().connected = true;

			if(PlayerPrefs.GetInt("Level") ==1){

				GameObject.FindGameObjectWithTag("downAnim").GetComponent<Animation>().Stop();
				GameObject.FindGameObjectWithTag("downAnim").GetComponent<SpriteRenderer>().color = new Color(
					GameObject.FindGameObjectWithTag("downAnim").GetComponent<SpriteRenderer>().color.r,
					GameObject.FindGameObjectWithTag("downAnim").GetComponent<SpriteRenderer>().color.g,
					GameObject.FindGameObjectWithTag("downAnim").GetComponent<SpriteRenderer>().color.b,
					1
					
					);
			}
			// The new joint ties this object to jointt's rigidbody, so they move together.
			gameObject.AddComponent<FixedJoint>();
			gameObject.GetComponent<FixedJoint>().connectedBody = jointt.rigidbody;
			left.SetActive(true);
			right.SetActive(true);
			forward.SetActive(true);
			reverse.SetActive(true);
			ring.SetActive (false);
			StartSign.SetActive (false);
			
			initialRing.SetActive(false);
			initialPosition.SetActive(false);
			
			EndSign.SetActive (true);
			destinationRings.SetActive (true);
			endPostion.SetActive (true);
			PlayerPrefs.SetInt ("GreenSign",1);
			PlayerPrefs.SetInt("attached",1);
			// "attached" stays 1 for two seconds, then waitAttach resets it to 0.
			StartCoroutine("waitAttach");
			hudScript.statposition = true;
			
		}

		if(other.collider.name == "Cube2")
		{
			Destroy(jointt);
			EndSign.SetActive (false);

			StartCoroutine("Wait");

		}



		
	}


	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		// endPosition on the HUD is set only after the two-second delay.
		hudScript.endPosition = true;
		StopCoroutine("Wait");
		
	}
	IEnumerator waitAttach()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("attached",0);
		StopCoroutine("attached");
		
	}
	private GameObject locater;
	public float difference;
	
}
