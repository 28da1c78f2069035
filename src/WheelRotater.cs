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
		// Turns 15 degrees per frame, not per second, so spin speed follows frame rate.
		transform.Rotate (15, 0, 0);
		}
	}
}
