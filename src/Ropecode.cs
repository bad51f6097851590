using UnityEngine;

/// <summary>
/// Each frame copies the positions of five objects into the LineRenderer's points 0 to 4, so the
/// line needs at least five positions.
/// </summary>
public class Ropecode : MonoBehaviour
{
    public LineRenderer line;
    public GameObject one, two, three, four, five;

	// Update is called once per frame
	void Update ()
	{
	    line.SetPosition(0, one.transform.position);
        line.SetPosition(1, two.transform.position);
        line.SetPosition(2, three.transform.position);
        line.SetPosition(3, four.transform.position);
        line.SetPosition(4, five.transform.position);

	}
}
