/*
 * Each LateUpdate, builds a 2D basis from target's right and forward vectors, so TransformPosition
 * maps a world point, taken relative to target, onto map coordinates that turn with the target.
 * moveInside clamps a point to this object's RectTransform rect.
 */
using UnityEngine;

public class Minimap : MonoBehaviour {


	public Transform target;

	public float zoomLevel = 10;

	Vector2 xRotation = Vector2.right;
	Vector2 yRotation = Vector2.up;

	public void LateUpdate() {
			
			xRotation = new Vector2 (target.right.x, -target.right.z);
			yRotation = new Vector2 (-target.forward.x, target.forward.z);

	}

	public Vector2 TransformPosition(Vector3 tposition){

		Vector3 relativePosition = tposition - target.position;

		// Example: with the target facing world +z, the basis is (1,0) and (0,1), so a point 3
		// units right and 4 ahead maps to (3,4).
		Vector2 mapPosition = relativePosition.x * xRotation;
		mapPosition += relativePosition.z * yRotation;
		return mapPosition;
	}

	public Vector2 moveInside(Vector2 points){
		Rect rect = GetComponent<RectTransform> ().rect;

		// Clamping each axis separately keeps a blip on the edge nearest to its true direction.
		points = Vector2.Max (points, rect.min);
		points = Vector2.Min (points, rect.max);

		return points;
	}

}
