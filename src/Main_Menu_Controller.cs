/*
 * Runs the menu's helicopter picker and sound toggle. changeHelicopter opens the picker and turns
 * off Camera_Rotation, so that Update can fly the main camera to the helicopter at index
 * tempSelection and circle it. nextHeli and preHeli step that index and set the arrows, lock icons
 * and play button to match. selectHeli or SelectLevel close the picker: they save the choice,
 * clear setFieldofView and give the camera back to Camera_Rotation. The choice is stored one-based
 * under "Heli Selection" and the mute state as 1 or 0 under "Sound".
 */
using UnityEngine;
using UnityEngine.UI;

public class Main_Menu_Controller : MonoBehaviour {

    public Sprite muted, opened;
    public GameObject[] toDisable;
	public GameObject[] toActive;
    bool setFieldofView;
    /// <summary>
    /// Zero-based index into helicopters, while the saved "Heli Selection" is one-based, so a saved
    /// 2 maps to helicopters[1].
    /// </summary>
    public int tempSelection;
    public GameObject[] helicopters;
    int lookat = 0;
    public Image soundIcon;
    public GameObject play, lock1, lock2;

    void Awake() {
        tempSelection = PlayerPrefs.GetInt("Heli Selection", 1) - 1;
        // Applies the saved mute state at start so the icon and the AudioListener agree before any
        // toggle.
        if (PlayerPrefs.GetInt("Sound", 1) == 1) {
            AudioListener.volume = 1;
            AudioListener.pause = false;
            soundIcon.sprite = opened;
        }
        else {
            AudioListener.volume = 0;
            AudioListener.pause = true;
            soundIcon.sprite = muted;
        }            
    }

    void Update() {
        if (setFieldofView == true) {
            // Each Lerp here closes a fraction Time.deltaTime * 2 of the remaining gap per frame,
            // so at 60 frames a second the field of view moves about 3.3% of the way toward 120,
            // easing in rather than jumping.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 120, Time.deltaTime * 2);
            Quaternion rot = Quaternion.LookRotation(helicopters[tempSelection].transform.position - Camera.main.transform.position);
            Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, rot, Time.deltaTime * 2);
            // Orbits the camera around the helicopter at PlayerPrefs "x" times 30 degrees per
            // second; with no stored "x" the float reads 0 and the camera does not orbit.
            Camera.main.gameObject.transform.RotateAround(helicopters[tempSelection].transform.position, Vector3.up, PlayerPrefs.GetFloat("x") * 30 * Time.deltaTime);

            // The target heights 77, 68.7 and 84 belong to indices 0, 1 and 2; any other index
            // keeps the current height.
            if (tempSelection == 0)
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Mathf.Lerp(Camera.main.transform.position.y, 77, Time.deltaTime * 2), Camera.main.transform.position.z);

            if (tempSelection == 1)
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Mathf.Lerp(Camera.main.transform.position.y, 68.7f, Time.deltaTime * 2), Camera.main.transform.position.z);

            if (tempSelection == 2)
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Mathf.Lerp(Camera.main.transform.position.y, 84, Time.deltaTime * 2), Camera.main.transform.position.z);
            // After the slerp turns the camera toward the helicopter, Translate moves along the
            // camera's own forward axis at 250 units a second until the distance is 30 or less.
            if (Vector3.Distance(Camera.main.transform.position, helicopters[tempSelection].transform.position) > 30)
                Camera.main.transform.Translate(Vector3.forward * Time.deltaTime * 250);
        }
        else
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, Time.deltaTime * 2);
    }

    /// <summary>
    /// Saves the previewed helicopter, returns the camera to Camera_Rotation and loads the "Level
    /// Selection" scene; unlike selectHeli it leaves the menu objects as they are.
    /// </summary>
    public void SelectLevel() {
        PlayerPrefs.SetInt("Heli Selection", tempSelection + 1);
        setFieldofView = false;
        Camera.main.GetComponent<Camera_Rotation>().enabled = true;
        Application.LoadLevel("Level Selection");         
    }    

    public void MoreGames() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void SoundSettings() {
        // The second test checks for exactly 0, so a stored "Sound" value other than 0 or 1
        // changes nothing.
        if (PlayerPrefs.GetInt("Sound", 1) == 1) {
            PlayerPrefs.SetInt("Sound", 0);
            AudioListener.volume = 0;            
            AudioListener.pause = true;
            soundIcon.sprite = muted;
        }
        else if (PlayerPrefs.GetInt("Sound", 1) == 0) {
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.volume = 1;            
            AudioListener.pause = false;
            soundIcon.sprite = opened;
        }
    }

    /// <summary>
    /// Starts from the saved choice, not the current tempSelection, so steps made by nextHeli or
    /// preHeli without selectHeli are dropped on reopening.
    /// </summary>
    public void changeHelicopter() {
        Camera.main.GetComponent<Camera_Rotation>().enabled = false;
        play.SetActive(true);
        lock1.SetActive(false);
        lock2.SetActive(false);
		toActive[2].SetActive(true);
		foreach(GameObject g in toDisable)
            g.gameObject.SetActive(false);
        tempSelection = PlayerPrefs.GetInt("Heli Selection", 1) - 1;
		if(PlayerPrefs.GetInt("Heli Selection",1) == 1){			
			toActive[0].SetActive(true);
			toActive[1].SetActive(false);            
        }
        else if (PlayerPrefs.GetInt("Heli Selection", 1) == 2) {
			toActive[0].SetActive(true);
			toActive[1].SetActive(true);
            // The second helicopter unlocks once UnlockedLevel exceeds 5 and the third once it
            // exceeds 10; with the default of 1 both show their lock and hide play.
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 5) {
                lock1.SetActive(false);
                lock2.SetActive(false);
                play.SetActive(true);
            }
            else {
                lock1.SetActive(true);
                lock2.SetActive(false);
                play.SetActive(false);
            }
        }
        else {
			toActive[0].SetActive(false);
			toActive[1].SetActive(true);
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 10) {
                play.SetActive(true);
                lock2.SetActive(false);
                lock1.SetActive(false);
            }
            else {
                lock2.SetActive(true);
                lock1.SetActive(false);
                play.SetActive(false);
            }
        }       
        setFieldofView = true;        
    }

    /// <summary>
    /// Applies the same visibility rules as changeHelicopter by zero-based index: toActive[1] is
    /// hidden at index 0, toActive[0] is hidden in the last branch, and any index other than 0 or 1
    /// takes that last branch.
    /// </summary>
    public void nextHeli() {
        tempSelection++;
        if (tempSelection == 0) {
            toActive[0].SetActive(true);
            toActive[1].SetActive(false);
            play.SetActive(true);
            lock1.SetActive(false);
            lock2.SetActive(false);
        }
        else if (tempSelection == 1) {
            toActive[0].SetActive(true);
            toActive[1].SetActive(true);
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 5) {
                lock1.SetActive(false);
                lock2.SetActive(false);
                play.SetActive(true);
            }
            else {
                lock1.SetActive(true);
                lock2.SetActive(false);
                play.SetActive(false);
            }
        }
        else {
            toActive[0].SetActive(false);
            toActive[1].SetActive(true);
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 10) {
                play.SetActive(true);
                lock2.SetActive(false);
                lock1.SetActive(false);
            }
            else {
                lock2.SetActive(true);
                lock1.SetActive(false);
                play.SetActive(false);
            }
        }        
    }

    /// <summary>
    /// Mirror of nextHeli, stepping back by one and configuring the new index with the same rules.
    /// </summary>
    public void preHeli() {
        tempSelection--;
        if (tempSelection == 0) {
            toActive[0].SetActive(true);
            toActive[1].SetActive(false);
            play.SetActive(true);
            lock1.SetActive(false);
            lock2.SetActive(false);
        }
        else if (tempSelection == 1) {
            toActive[0].SetActive(true);
            toActive[1].SetActive(true);
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 5) {
                play.SetActive(true);
                lock1.SetActive(false);
                lock2.SetActive(false);
            }
            else {
                play.SetActive(false);
                lock1.SetActive(true);
                lock2.SetActive(false);
            }
        }
        else {
            toActive[0].SetActive(false);
            toActive[1].SetActive(true);
            if (PlayerPrefs.GetInt("UnlockedLevel",1) > 10) {
                play.SetActive(true);
                lock1.SetActive(false);
                lock2.SetActive(false);
            }
            else {
                play.SetActive(false);
                lock1.SetActive(false);
                lock2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Saves the choice and closes the picker: the objects hidden by changeHelicopter come back and
    /// every toActive entry, toActive[2] included, is hidden.
    /// </summary>
    public void selectHeli() {
        PlayerPrefs.SetInt("Heli Selection", tempSelection + 1);
        setFieldofView = false;
        Camera.main.GetComponent<Camera_Rotation>().enabled = true;
        foreach(GameObject g in toDisable)
            g.gameObject.SetActive(true);
		foreach(GameObject g in toActive)
			g.gameObject.SetActive(false);
    }
}
