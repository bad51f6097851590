using UnityEngine;

public class Toucher : MonoBehaviour {
	public Touch toc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Sets the label when any touch ends this frame, wherever it was.
		for (int i=0; i<Input.touchCount;i++) {
			if(Input.GetTouch(i).phase == TouchPhase.Ended) { 
				gameObject.GetComponent<TextMesh>().text = "I am clicked";
			}
		}
	}

}
