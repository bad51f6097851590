using UnityEngine;

/// <summary>
/// Countdown timer. goalTime is the absolute whole second at which it reaches 0.
/// </summary>
public class timer : MonoBehaviour {

	private int goalTime;
	private int guiTime;
	public int totalTime;
	private string textTime;
	public int seconds;
	private int minutes;
	public TextMesh timetext;
    public bool status = true;
	public int tempTime;
	public bool tUpdated;
	// Use this for initialization
	void Start () {
		// For example, totalTime 90 starting at Time.time 3.7 gives goalTime 93.
		goalTime = (int)Time.time + totalTime;		 
	}
	
	// Update is called once per frame
	void Update () {
        // With status false, seconds and the shown text stay frozen.
        if (status) {
            guiTime = goalTime - (int)Time.time;
            tUpdated = false;

            seconds = guiTime;
            // Fires once seconds reaches 0 or below and no other result has been recorded yet.
            if (seconds <= 0 && PlayerPrefs.GetString("GameOver") == "None") {

                PlayerPrefs.SetInt("Time", seconds);
                PlayerPrefs.SetString("GameOver", "TimeUp");
                Application.LoadLevel("Game Over");
            }
        }
        timetext.text = seconds.ToString();
	}
	public void IncreaseTime()
	{
		goalTime += 120;
	}

	public void IncreaseTime2(int tm)
	{
		goalTime += tm;
	}
	/// <summary>
	/// Adds the difference between totalTime and the remaining time, so totalTime seconds remain
	/// from now.
	/// </summary>
	public void UpdateTime()
	{
		int temp =  goalTime -(int)Time.time;
		temp = totalTime - temp;
		goalTime = goalTime + temp;
	}
	
}
