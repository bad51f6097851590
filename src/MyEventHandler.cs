/*
 * Acts as a clickable menu button. A left click whose mouse ray first hits this object starts a
 * two-step transition: the menu animation plays, one second later the scene fade starts, and one
 * second after that Level Selection loads.
 */
using UnityEngine;
using System.Collections;

public class MyEventHandler : MonoBehaviour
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
		// The scene-wide fade animation lives on the object tagged GameController.
		fadeAnimation = GameObject.FindGameObjectWithTag("GameController").GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == transform.gameObject)
			{StartCoroutine(slider());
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
