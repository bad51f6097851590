// Stand-in for the weapon kit's gun: fires its projectile prefab straight ahead.
using UnityEngine;

public class csGun : MonoBehaviour
{
    public GameObject projectile;
    public float speed = 100;

    /// <summary>Spawns the projectile at the gun's pose, moving along the gun's forward direction.</summary>
    public void WeaponFire()
    {
        GameObject shot = (GameObject)Instantiate(projectile, transform.position, transform.rotation);
        shot.rigidbody.velocity = transform.forward * speed;
    }
}
