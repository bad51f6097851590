/*
 * Switches between two level-selection pages. Each arrow shows only the opposite arrow and starts
 * a coroutine that slides the current page out, waits half a second, swaps which page is active
 * and slides the other page in.
 */
using UnityEngine;
using System.Collections;

public class Level_Selection_Controller : MonoBehaviour {
	public GameObject page1;
	public GameObject page2;
	public GameObject larrow;
	public GameObject rarrow;
	public bool leftv = false;
	public bool rightv = true;

	void Start () {
	
	}

	public void left()
	{
		rarrow.SetActive(true);
		larrow.SetActive(false);
		StartCoroutine ("Rcoh");
	}

	public void right()
	{
		rarrow.SetActive(false);
		larrow.SetActive(true);
		StartCoroutine ("lcoh");
	}



	/// <summary>
	/// Run by right(): page1 slides out and page2 slides in; Rcoh mirrors it for left().
	/// </summary>
	IEnumerator lcoh()
	{
		page1.GetComponent<Animation>().CrossFade("levelSelectionSlider");
		yield return new WaitForSeconds(.5f);
		page1.SetActive (false);
		page2.SetActive (true);
		page2.GetComponent<Animation>().CrossFade("levelSelectionSliderIn");
		StopCoroutine("lcoh");
	}
		
	IEnumerator Rcoh()
	{
		page2.GetComponent<Animation>().CrossFade("levelSelectionSlider");
		yield return new WaitForSeconds(.5f);
		page2.SetActive (false);
		page1.SetActive (true);
		page1.GetComponent<Animation>().CrossFade("levelSelectionSliderIn");
		StopCoroutine("Rcoh");
	}
}
