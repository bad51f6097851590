using UnityEngine;

/// <summary>
/// Aims this object at the current person to rescue. Each Activator call moves the active person,
/// police and path to the next index and points the csCrossHair at the new person.
/// </summary>
public class Rescuer_Look : MonoBehaviour {

    public int total = 1;

    public GameObject[] peoples;

    public GameObject[] police;

    public GameObject next;

    public csCrossHair hair;
    public int i = 0;

    public bool look = true;

    public GameObject[] paths;

    void Update() {
        if (look) {
            gameObject.transform.LookAt(peoples[i].transform.position);
        }
    }

    /// <summary>
    /// t is one-based: with total 3, Activator(1) hides index 0 and shows index 1, and t equal to
    /// total does nothing. i rises by one per call regardless of t, so calls must come in order 1,
    /// 2, … for Update to aim at peoples[t].
    /// </summary>
    public void Activator(int t) {
        if (t != total) {            
            next.SetActive(true);
            next.GetComponent<AudioSource>().Play();
            peoples[t-1].SetActive(false);
            police[t-1].SetActive(false);
            paths[t-1].SetActive(false);
            paths[t].SetActive(true);
            peoples[t].SetActive(true);
            police[t].SetActive(true);
            hair = GameObject.FindGameObjectWithTag("xHair").GetComponent<csCrossHair>();
            hair.set_Renderer = peoples[t].transform.GetChild(0).transform.GetChild(0).renderer;
            hair.car = peoples[t].gameObject;
            hair.renderAvailable = true;
            i++;
            Invoke("checkandkich", 3.0f);
        }
    }
    public void checkandkich()
    {
        next.SetActive(false);
    }
}
