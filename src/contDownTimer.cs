/*
 * Each frame, subtracts frame time from seconds, shows the rounded value on a Text component, and
 * at zero or below stores a PlayerPrefs flag and loads the game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class contDownTimer : MonoBehaviour 
{

    public float seconds;
    public GameObject countDown;

    public int GoalTime = 10;

    void Awake()
    {
    }

    void Update(){

        seconds -= Time.deltaTime;
        // The "0" format rounds to whole seconds, so 0.4 already shows as 0 before the scene
        // loads.
        countDown.gameObject.GetComponent<Text>().text=seconds.ToString("0");

        if(seconds<=0)
        {
            PlayerPrefs.SetString("GameOver","TimeUp");
            //knows time is up
            Application.LoadLevel("Game Over");
            }
        }
    }
