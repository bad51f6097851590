using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the menu slide, then the scene fade, then loads level selection.
/// </summary>
public class MyEventHandler : MonoBehaviour
{
	private RaycastHit hit;
	private Ray sample;
	private GameObject parentContainer;
	private Animation animcomponent;
	private Animation animecomponent2;
	// Use this for initialization
	void Start ()
	{
		parentContainer = gameObject.transform.parent.gameObject;
		animcomponent = gameObject.GetComponentInParent<Animation>();
		animecomponent2 = GameObject.FindGameObjectWithTag("GameController").GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		sample = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(sample, out hit))
		{
			
			// The button must be hit on the frame the mouse goes down, not while held.
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject == transform.gameObject)
			{StartCoroutine(slider());
			}
		}
	}

	IEnumerator slider()
	{
		animcomponent.Play("finalMainMenuAnimation");
		yield return new WaitForSeconds(1);
		animecomponent2.Play("sceneFadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Level Selection");
	}
}
