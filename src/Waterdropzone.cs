/*
 * When a collider tagged "ppositions" enters, this zone turns off its parent, which disables the
 * zone too. It then sets pickUp on every person in peoples and crossfades each to "run_panik".
 */
using UnityEngine;

public class Waterdropzone : MonoBehaviour {

    public GameObject[] peoples;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "ppositions") {            
            gameObject.transform.parent.gameObject.SetActive(false);
            for (int i = 0; i < peoples.Length; i++)
            {
                peoples[i].GetComponent<Animation_Handler_Water>().pickUp = true;
                peoples[i].GetComponent<Animation>().CrossFade("run_panik");
            }
        }
    }
}
