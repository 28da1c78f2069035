using UnityEngine;

public class WheelRotater : MonoBehaviour {

	int WheelChecker;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("WheelRotater", 0);
	}
	
	// Update is called once per frame
	void Update () {
		WheelChecker = PlayerPrefs.GetInt ("WheelRotater");
		if (WheelChecker == 0)
		{
		// Turns 900 degrees a second, 15 a frame at 60 frames a second, whatever the frame rate.
		transform.Rotate (900 * Time.deltaTime, 0, 0);
		}
	}
}
