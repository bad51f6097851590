using UnityEngine;

/// <summary>
/// Stops the down-arrow animation on every level except level 1.
/// </summary>
public class stopAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Level")!=1)
		{
			down.GetComponent<Animation>().Stop();
		}
	}
	public GameObject up;
	public GameObject down;
}
