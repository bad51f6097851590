using UnityEngine;

/// <summary>
/// Entering this trigger turns on sand dust and turns off rain and snow.
/// </summary>
public class weatherControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{
			rainFall.SetActive(false);
			sandDust.SetActive(true);
			snowDust.SetActive(false);
			snowFall.SetActive(false);
		}
	}

	public GameObject snowFall;
	public GameObject snowDust;
	public GameObject rainFall;
	public GameObject sandDust;
}
