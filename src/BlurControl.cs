/*
 * Holding "Up" raises the material's _blurSizeXY by one per second up to 20, holding "Down" lowers
 * it to no less than 0, and OnGUI shows the current value.
 */
using UnityEngine;

public class BlurControl : MonoBehaviour {
    private float value;

    void Start() {
        value = 0f;
        transform.renderer.material.SetFloat("_blurSizeXY", value);
    }

    void Update() {
        if (Input.GetButton("Up")) {
            value += Time.deltaTime;

            // Caps the value at 20; "Up" wins when both buttons are held.
            if (value > 20)
            {
                value = 20;
            }
            // The material is written only while a button is held, so it keeps its last value
            // otherwise.
            transform.renderer.material.SetFloat("_blurSizeXY", value);
        } else if (Input.GetButton("Down")) {
            value =  (value - Time.deltaTime) % 20;

            if (value < 0)
            {
                value = 0;
            }
            transform.renderer.material.SetFloat("_blurSizeXY", value);
                    
        }
    }

    void OnGUI() {
        GUI.TextArea(new Rect(10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \n" +
                          "to interact with the blur plane\n" +
                          "Current value: " + value);
    }

}
