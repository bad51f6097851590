using UnityEngine;
using System.Collections;

/// <summary>
/// Slides the parent container left.
/// </summary>
public class menuSliderLeft : MonoBehaviour
{
	private GameObject parentContainer;
	// Use this for initialization
	void Start ()
	{
		parentContainer = gameObject.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Starts a new coroutine every frame, so after 5 s each one moves the container by the sum
		// of i (95 units) in a single frame.
		StartCoroutine("animate");
	}

	IEnumerator animate()
	{	
		yield return new WaitForSeconds(5);
		for(float i= 0; i<10; i+=0.5f)
		{
			parentContainer.transform.position = new Vector3(parentContainer.transform.position.x - i, parentContainer.transform.position.y, parentContainer.transform.position.z);
		}

	}
}
