using UnityEngine;

/// <summary>
/// Prints the z Euler angle every frame.
/// </summary>
public class Angle : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 angles = transform.eulerAngles;
		print (angles.z.ToString());
	}
	


}
