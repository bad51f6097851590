/*
 * Tracks damage through the x scale of a separate health bar object. Bullet, missile and rocket
 * collisions shrink it by 0.05, 1 and 0.3. Missiles and rockets also spawn a hit effect. When the
 * bar would reach zero it is flattened and the explosion fires.
 */
using UnityEngine;

public class Health_Manager : MonoBehaviour {
	public float current_health;
	public float max_health = 100;
	public GameObject health;
	public GameObject hittingFx ;

	public bool active;
	// Use this for initialization
	void Awake () {
	
		current_health = max_health;
	
	}
	
	void  OnCollisionEnter(Collision obj){
		if(obj.collider.gameObject.tag == "bullet"){
			decreaseHealth(0.05f);
		}
		if(obj.collider.gameObject.tag == "missile"){
			Instantiate(hittingFx, obj.transform.position, Quaternion.identity);
			decreaseHealth(1f);
		}
		if(obj.collider.gameObject.tag == "rocket"){
			Instantiate(hittingFx, obj.transform.position, Quaternion.identity);
			decreaseHealth(0.3f);
		}
	}

	public void decreaseHealth(float value)
	{
		if(health.gameObject.transform.localScale.x-value<=0){
			health.gameObject.transform.localScale = new Vector3(0,0,0);
			// active latches after the first explosion, so later hits on an empty bar do nothing.
			// For example, starting from scale 1, either twenty bullets or a single missile empty
			// the bar.
			if(active==false){
				gameObject.GetComponent<Explosion_Manager>().Explode();
				active = true;
				
			}
				
		}
		else
		{
			health.gameObject.transform.localScale -= new Vector3(value, 0, 0);
		}
	}
	
}
