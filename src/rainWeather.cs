using UnityEngine;

/// <summary>
/// Entering this trigger turns on rain and turns off the sand and snow effects.
/// </summary>
public class rainWeather : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{
			rainFall.SetActive(true);
			sandDust.SetActive(false);
			snowDust.SetActive(false);
			snowFall.SetActive(false);
		}
	}

	public GameObject snowFall;
	public GameObject snowDust;
	public GameObject rainFall;
	public GameObject sandDust;
}
