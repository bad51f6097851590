using UnityEngine;
using System.Collections;

/// <summary>
/// Slides the parent container left by 95 units over 20 frames, 5 s after it starts.
/// </summary>
public class menuSliderLeft : MonoBehaviour
{
	private GameObject parentContainer;
	// Use this for initialization
	void Start ()
	{
		parentContainer = gameObject.transform.parent.gameObject;
		StartCoroutine("animate");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	IEnumerator animate()
	{	
		yield return new WaitForSeconds(5);
		for(float i= 0; i<10; i+=0.5f)
		{
			parentContainer.transform.position = new Vector3(parentContainer.transform.position.x - i, parentContainer.transform.position.y, parentContainer.transform.position.z);
			yield return null;
		}

	}
}
