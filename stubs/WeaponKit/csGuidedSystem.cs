// Stand-in for the weapon kit's guided-missile launcher: aims each missile at the nearest target.
using UnityEngine;

public class csGuidedSystem : MonoBehaviour
{
    public GameObject missile;
    public string targetTag = "Enemy";
    public float speed = 60;

    /// <summary>Launches a missile toward the nearest active object with the target tag, or straight ahead.</summary>
    public void touchCall()
    {
        Vector3 direction = transform.forward;
        float nearest = Mathf.Infinity;
        foreach (GameObject target in GameObject.FindGameObjectsWithTag(targetTag))
        {
            float d = Vector3.Distance(transform.position, target.transform.position);
            if (d < nearest)
            {
                nearest = d;
                direction = (target.transform.position - transform.position).normalized;
            }
        }
        GameObject shot = (GameObject)Instantiate(missile, transform.position, Quaternion.LookRotation(direction));
        shot.rigidbody.velocity = direction * speed;
    }
}
