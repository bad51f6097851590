/*
 * Declares an empty behaviour with no members of its own.
 */
using UnityEngine;

public class fader : MonoBehaviour {
	
}
