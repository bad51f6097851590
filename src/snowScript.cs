/*
 * When a Player-tagged collider enters the trigger, it switches the snow effects on and turns the
 * sand and rain effects off if they are showing.
 */
using UnityEngine;

public class snowScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{
			snowDust.SetActive(true);
			snowFall.SetActive(true);
			if(sandDust.activeSelf ==true){
				sandDust.SetActive(false);
			}
			if(rainFall.activeSelf == true)
			{rainFall.SetActive(false);}
		}
	}
	
	public GameObject snowFall;
	public GameObject snowDust;
	public GameObject rainFall;
	public GameObject sandDust;
}
