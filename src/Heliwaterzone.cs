/*
 * Start and Update are empty, so the behaviour does nothing.
 */
using UnityEngine;

public class Heliwaterzone : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
