/*
 * Shows rescued over total on this object's TextMesh and, once the rescued count equals the total,
 * ends the level as a win.
 */
using UnityEngine;

public class RescueCount : MonoBehaviour {

	public int TotalRescueCount;
	public int ResuedPeople;
	public int count;
	public GameObject finishZone;
    public GameObject missionCompleted;
    public Rescuer_Look look;
    public Animation anim;
    public timer tm;
    int counter;
	// Use this for initialization
    void Awake() {
        look = GameObject.FindGameObjectWithTag("Arrow_Look").GetComponent<Rescuer_Look>();
    }

	// Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<TextMesh>().text =ResuedPeople+ "/" + TotalRescueCount + "";
        // Equality is required, so a total of 0 with nothing rescued also completes.
        if (ResuedPeople == TotalRescueCount)
        {
            look = GameObject.FindGameObjectWithTag("Arrow_Look").GetComponent<Rescuer_Look>();
            look.look = false;
            // counter makes the completion run once: banner and sound, timer stopped, remaining
            // seconds and "LevelComplete" recorded only if no other result is stored, then win
            // loads "Game Over" after 3 seconds.
            if (counter == 0)
            {
                missionCompleted.SetActive(true);
                missionCompleted.GetComponent<AudioSource>().Play();
                tm.status = false;
                if (PlayerPrefs.GetString("GameOver") == "None")
                {
                    PlayerPrefs.SetInt("Time", tm.seconds);
                    PlayerPrefs.SetString("GameOver", "LevelComplete");
                }
                Invoke("win", 3f);
                counter++;
            }
        }
    }

    public void win() {
        Application.LoadLevel("Game Over");
    }

}
