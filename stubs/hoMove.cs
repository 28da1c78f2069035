// Stand-in for hoMove, the path mover of an outside asset, written from its callers in src/:
// it moves its object along its waypoints, a step each frame.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public Vector3[] waypoints;
	public float speed = 5f;
	int next;
	bool moving;

	void Update () {
		if (!moving || next >= waypoints.Length)
			return;
		transform.position = Vector3.MoveTowards (transform.position, waypoints [next], speed * Time.deltaTime);
		if (transform.position.Equals (waypoints [next]))
			next++;
	}

	// Puts the object at the first waypoint and sets it going.
	public void StartMove () {
		transform.position = waypoints [0];
		next = 1;
		moving = true;
	}

	public void Pause () { moving = false; }

	public void Resume () { moving = true; }

	// Stops the object and puts it back at the first waypoint.
	public void Reset () {
		moving = false;
		transform.position = waypoints [0];
		next = 1;
	}
}
