using UnityEngine;

/// <summary>
/// Blows up a target: Health_Manager calls Explode once when its health bar reaches zero.
/// </summary>
public class Explosion_Manager : MonoBehaviour {
	public GameObject explosion;

	public void Explode () {
		Instantiate(explosion, transform.position, Quaternion.identity);
		gameObject.SetActive(false);
	}
}
