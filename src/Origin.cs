/*
 * Start places the first numberofPoints entries of obj evenly on a horizontal circle of the given
 * radius around this object. Each Update turns this object about y by the PlayerPrefs value "x"
 * times 6. reCalculate then sets each point's local y angle to the negative of this object's
 * angle.
 */
using UnityEngine;

public class Origin : MonoBehaviour {
    float Yrotation;


    public GameObject[] obj;
    RaycastHit hit;
    Ray ray;
    
    public int numberofPoints = 10;
    public float radius = 500;
    public Vector3 originPosition = new Vector3(0, 0, 0);

	// Use this for initialization
	void Start () {
	
        // obj must hold at least numberofPoints entries.
        for (int i = 0; i < numberofPoints; i++)
        {
            // With 4 points and radius 500, the angles are 0, 90, 180 and 270 degrees, giving
            // offsets (0,0,500), (500,0,0), (0,0,-500) and (-500,0,0).
            float t = i * 1.0f / numberofPoints;
            float angle = t * Mathf.PI * 2;

            float x = Mathf.Sin(angle) * radius;
            float y = Mathf.Cos(angle) * radius;

            Vector3 position = new Vector3(x, 0, y) + gameObject.transform.position;

            obj[i].transform.position = position;

        }
	}
	
	// Update is called once per frame
	void Update () {
        
        // Accumulates every frame, so a steady value of "x" keeps the circle turning.
        Yrotation -= PlayerPrefs.GetFloat("x") * 6.0f;
        gameObject.transform.localEulerAngles = new Vector3(0, Yrotation, 0);

        reCalculate();
        
        
        if (Physics.Raycast(transform.position, -Vector3.forward, out hit))
        {

            Debug.DrawRay(transform.position, hit.transform.position, Color.red);

        }

	}
    
    public void reCalculate()
    {

        for (int i = 0; i < numberofPoints; i++)
        {
            obj[i].transform.localEulerAngles = new Vector3(0f, -transform.localEulerAngles.y, 0f);
        }
        
    }
}
