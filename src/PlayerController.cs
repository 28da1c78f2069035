/*
 * Watches a showroom car's triggers. At "Stop" it pauses the car's hoMove, saves the object's name
 * under "name", stops wheel spin through "WheelRotater" and sets "PlayerOnPoint" for
 * CarSelectionManager. At "End" it pauses and resets the car and sets "Isreset".
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	// The car's movement script.
	private hoMove MoveScript;

	private Vector3 pos;
	string Playername;
	bool isenter;
	void Start()
	{
		PlayerPrefs.SetInt ("PlayerOnPoint", 0);
		isenter = false;
		// Get the necessary scripts from game object.
		MoveScript = GetComponent<hoMove>();
	}

	void Update () 
	{

	}
	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Stop") {
		 	Playername = this.gameObject.name;
			PlayerPrefs.SetString ("name", Playername);
			
			PlayerPrefs.SetInt ("WheelRotater", 1);
			GetComponent<hoMove> ().Pause ();
			PlayerPrefs.SetInt ("PlayerOnPoint", 1);
		}
		if (other.gameObject.tag == "End") {
			GetComponent<hoMove> ().Pause ();
			GetComponent<hoMove> ().Reset ();
			PlayerPrefs.SetInt ("Isreset" , 1);
		}
	}

}
