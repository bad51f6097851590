/*
 * Acts as a clickable button. Each frame it casts a ray from the mouse position, and on a left
 * click whose first hit is this object it opens an external store page in the browser.
 */
using UnityEngine;
using System.Collections;

public class MoreGames : MonoBehaviour
{
	private RaycastHit hit;
	private Ray ray;
	private GameObject parentContainer;
	private Animation menuAnimation;
	private Animation fadeAnimation;
	// Use this for initialization
	void Start ()
	{
		parentContainer = gameObject.transform.parent.gameObject;
		menuAnimation = gameObject.GetComponentInParent<Animation>();
		fadeAnimation = GameObject.FindGameObjectWithTag("GameController").GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			
			// Both tests are needed: the button must go down this frame, and the nearest hit must
			// be this object, so clicks on anything in front of it are ignored.
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == transform.gameObject)
			{Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
			}
		}
	}
	
	IEnumerator slider()
	{
		menuAnimation.Play("finalMainMenuAnimation");
		yield return new WaitForSeconds(1);
		fadeAnimation.Play("sceneFadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Level Selection");
	}
}
