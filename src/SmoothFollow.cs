using UnityEngine;

/// <summary>
/// Follow camera. Eases behind and above the target, turned about it by the "camera" pref
/// (degrees from the target's heading) at the "camHeight" height, and looks at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	// The starting target, so a caller can hand the camera back after following something else.
	public Transform temp;
	public float distance = 10.0f;
	public float damping = 3.0f;
	/// <summary>
	/// False during the opening approach; set once when the camera first settles or on skiper.
	/// </summary>
	public bool ready;
	public bool skiper;
	bool settled;

	void Start () {
		temp = target;
	}

	// After the target has moved this frame.
	void LateUpdate () {
		float angle = target.eulerAngles.y + PlayerPrefs.GetFloat("camera");
		Vector3 wanted = target.position + Quaternion.Euler(0, angle, 0) * new Vector3(0, PlayerPrefs.GetFloat("camHeight"), -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);

		if (!settled && (skiper || Vector3.Distance(transform.position, wanted) < 1f)) {
			settled = true;
			ready = true;
		}
	}
}
