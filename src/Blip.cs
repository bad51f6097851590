/*
 * Each LateUpdate, places this UI element at target's position on the parent Minimap, clamped to
 * the map's rect when keepInbounds is set.
 */
using UnityEngine;

public class Blip : MonoBehaviour {



	public Transform target;
	Minimap map;
	RectTransform rectransform;
	public bool keepInbounds = true;

	void Start() { 

		map = GetComponentInParent<Minimap> ();
		rectransform = GetComponent<RectTransform> ();
	}

	void  LateUpdate(){

		Vector2 blipPosition = map.TransformPosition (target.position);

		if (keepInbounds) { 
			blipPosition = map.moveInside(blipPosition);
		}

		rectransform.localPosition =  blipPosition;
	
	}

}
