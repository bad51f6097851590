/*
 * Turns Up and Down pointer events from on-screen buttons into the height input of the
 * Helicopter_Physics on ParentHingeJoint. OnPointerDown stores +1 or -1, and Update adds that to
 * height on every frame while a button is pressed. OnPointerUp, or any frame without a press, sets
 * height back to 0. altitudeReset sets the alpha of both button sprites back to 1.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
    public Ray ray ;
    RaycastHit hit ;
    public GameObject ParentHingeJoint;
    public GameObject up;
    public GameObject down;
    private float _height;
    private bool _buttonPressed;


    // Update is called once per frame
    void Update() {
        if (_buttonPressed) {
            // height accumulates while a button is held, so three frames of Up give 3;
            // Helicopter_Physics only checks its sign.
            ParentHingeJoint.GetComponent<Helicopter_Physics>().height += _height;
        }
        else {
            ParentHingeJoint.GetComponent<Helicopter_Physics>().height = 0;
        }

    }

    //Resets the altitude buttons.
    public void altitudeReset() {
        up.gameObject.GetComponent<SpriteRenderer>().color = new Color(up.gameObject.GetComponent<SpriteRenderer>().color.r,
                                                                up.gameObject.collider.gameObject.GetComponent<SpriteRenderer>().color.g,
                                                                up.gameObject.collider.gameObject.GetComponent<SpriteRenderer>().color.b,
                                                                1.0f);

        down.gameObject.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(down.gameObject.GetComponent<SpriteRenderer>().color.r,
                                                                down.gameObject.collider.gameObject.GetComponent<SpriteRenderer>().color.g,
                                                                down.gameObject.collider.gameObject.GetComponent<SpriteRenderer>().color.b,
                                                                1.0f);
    }
    public void OnPointerUp(string buttonName) {

        _buttonPressed = false;
        _height = 0;

        ParentHingeJoint.GetComponent<Helicopter_Physics>().height = 0;

    }

    public void OnPointerDown(string buttonName) {

        // Another button name still marks a press but leaves _height unchanged, which is 0 after
        // an OnPointerUp.
        _buttonPressed = true;

        // Names are compared exactly, so they must be "Up" or "Down" with that case.
        if (buttonName == "Up") {
            _height = 1.0f;
        }
        if (buttonName == "Down") {
            _height = -1.0f;
        }

    }
}
