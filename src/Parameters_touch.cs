/*
 * Cycles a camera view setting through PlayerPrefs: each touch that begins on a collider named
 * "vcam" writes the next "camera" angle and "camHeight" pair.
 */
using UnityEngine;


public class Parameters_touch : MonoBehaviour {      

	public Camera camera;	
    public GameObject viewCamera;
	RaycastHit hit = new RaycastHit ();
    Ray ray = new Ray();

	public int count;	
	// Use this for initialization
	void Awake () {                 
		count = 0;		
		

		// Resets the view keys and zeros "Time" and "Earning" at scene start, so values from an
		// earlier run don't carry over.
		PlayerPrefs.SetFloat("camera",0);
		PlayerPrefs.SetFloat ("camHeight", 11.1f);
        PlayerPrefs.SetInt("Time", 0);
        PlayerPrefs.SetInt("Earning", 0);
	}

	// Update is called once per frame
	void Update () {

		for(int i =0 ; i < Input.touchCount ; i++){

			Touch touch = Input.GetTouch(i);
			ray = camera.ScreenPointToRay(touch.position);

			if(Physics.Raycast(ray , out hit) ){
				if(touch.phase == TouchPhase.Began)
				{
					if(hit.collider.name == "vcam")
					{
						// count walks 0 to 4: angles 0, 90, 180 and 270 at height 11.1, then angle
						// 0 at height 50, then back to 0. The first tap writes the same values
						// Awake set, so the stored values change only from the second tap.
						if(count == 0)
						{
							PlayerPrefs.SetFloat("camera",0);
							PlayerPrefs.SetFloat ("camHeight", 11.1f);
							count+=1;
						}
						else if(count == 1)
						{
							PlayerPrefs.SetFloat("camera",90);
							PlayerPrefs.SetFloat ("camHeight", 11.1f);	
							count+=1;
						}
						else if(count == 2)
						{
							PlayerPrefs.SetFloat("camera",180);
							PlayerPrefs.SetFloat ("camHeight", 11.1f);		
							count+=1;
						}
						else if(count == 3)
						{
							PlayerPrefs.SetFloat("camera",270);
							PlayerPrefs.SetFloat ("camHeight", 11.1f);		
							count+=1;
						}
						else if(count == 4)
						{
							PlayerPrefs.SetFloat("camera",0);
							PlayerPrefs.SetFloat ("camHeight", 50);		
							count=0;
						}
					}			
				}
			}
		}
	}
    
   
}
