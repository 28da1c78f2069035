// Does Unity's part for the game's scripts: builds the scenes, runs the frames, sends the
// triggers, loads the scenes asked for and presses the buttons typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	// The script that the scene's buttons call.
	static MonoBehaviour ui;
	/// <summary>
	/// Scripts whose Start has run; HashSet.Add returns false for one already in it, so Start runs
	/// once per script until Load clears the set.
	/// </summary>
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	// Each car and trigger that are within reach of each other.
	static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

	/// <summary>
	/// Each accepted command is followed by 300 frames, six seconds of game time at time scale 1,
	/// and a printout of the screen.
	/// </summary>
	public static void Main () {
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Only a single word that matches none of the three commands is tried as a button
			// handler; "key f" gives KeyCode.F since the parse ignores case.
			if (words.Length == 2 && words [0] == "load")
				Load (words [1]);
			else if (words.Length == 3 && words [0] == "set" && int.TryParse (words [2], out int value))
				PlayerPrefs.SetInt (words [1], value);
			else if (words.Length == 2 && words [0] == "key" && Enum.TryParse (words [1], true, out KeyCode key))
				Input.keyDown = key;
			else if (words.Length != 1 || !Click (words [0])) {
				// Reached by a line that fits no command or handler; continue skips the frames and
				// the printout.
				Console.WriteLine ("Unknown command: " + line);
				continue;
			}
			Frames (300);
			Console.WriteLine (Screen ());
		}
	}

	/// <summary>
	/// Clears every piece of scene state before building. Any other name still becomes
	/// loadedLevelName with an empty scene, where Click returns false; the tests check MainMenu and
	/// Loading this way.
	/// </summary>
	public static void Load (string scene) {
		GameObject.All.Clear ();
		started.Clear ();
		touching.Clear ();
		ui = null;
		Application.loadedLevelName = scene;
		if (scene == "Showroom")
			Showroom ();
		else if (scene == "Race")
			Race ();
		else
			Console.WriteLine ("Scene " + scene + " is not part of this project.");
	}

	static void Showroom () {
		CarSelectionManager manager = New<CarSelectionManager> ("Showroom");
		ui = manager;
		manager.Scoretxt = New<Text> ("Coins");
		manager.Costtxt = New<Text> ("Price");
		manager.BuyBtn = new GameObject ("Buy button");
		manager.SelectBtn = new GameObject ("Select button");
		manager.PurchaseGUI = Hidden ("Purchase panel");
		manager.InsufficientGUI = Hidden ("Not enough coins panel");
		// The path: start, the stop point, the path end.
		Vector3[] path = { new Vector3 (0, 0, 0), new Vector3 (0, 0, 10), new Vector3 (0, 0, 20) };
		// Triggers sit at z 10 and z 20, tagged with their own names; a car coming from z 0 first
		// touches Stop at about z 9.5, within Frames' reach of 0.5.
		string[] triggers = { "Stop", "End" };
		for (int i = 0; i < 2; i++) {
			Collider trigger = New<Collider> (triggers [i]);
			trigger.isTrigger = true;
			trigger.gameObject.tag = triggers [i];
			trigger.transform.position = path [i + 1];
		}
		string[] names = { "Car_23(P1)", "Car_20(P2)", "Car_19(p3)", "Car_18(P4)", "Car_15(P5)" };
		manager.Players = names.Select (name => {
			GameObject car = new GameObject (name);
			car.AddComponent<Collider> ();
			car.AddComponent<hoMove> ().waypoints = path;
			car.AddComponent<PlayerController> ();
			New<WheelRotater> (name + " wheels");
			return car;
		}).ToArray ();
	}

	static void Race () {
		GeneralEndOfRaceCS results = New<GeneralEndOfRaceCS> ("Race");
		ui = results;
		string[] names = { "John", "Liza", "Steve", "Ronald", "Tom" };
		results.OpponentsCars = names.Select (name => {
			GameObject car = new GameObject (name);
			car.tag = "AI";
			car.AddComponent<Rigidbody> ();
			return car;
		}).ToArray ();
		results.PlayerPostionText = New<Text> ("Your place");
		Text[] ranks = names.Select ((name, i) => New<Text> ("Rank " + (i + 1))).ToArray ();
		results.Rank1Text = ranks [0];
		results.Rank2Text = ranks [1];
		results.Rank3Text = ranks [2];
		results.Rank4Text = ranks [3];
		results.Rank5Text = ranks [4];
		results.YouWOnGUI = Hidden ("You won panel");
		results.YouLoseGUI = Hidden ("You lost panel");
		results.PauseGUI = Hidden ("Pause panel");
	}

	static T New<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// Panels start inactive, so Scripts, Screen and FindGameObjectsWithTag skip them until a
	/// script activates them.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject panel = new GameObject (name);
		panel.SetActive (false);
		return panel;
	}

	/// <summary>
	/// Text is a Behaviour, not a MonoBehaviour, so it gets no Start or Update; the array is a
	/// snapshot that objects made during a pass do not change.
	/// </summary>
	static MonoBehaviour[] Scripts () {
		return GameObject.All.Where (g => g.activeSelf).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (s => s.enabled).ToArray ();
	}

	static void Call (MonoBehaviour script, string method) {
		script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, null);
	}

	/// <summary>
	/// Order per frame: Start for new scripts, Update, key cleared, triggers, then a requested
	/// load, whose scripts start next frame; frames left over run on the new scene.
	/// </summary>
	public static void Frames (int count) {
		for (int frame = 0; frame < count; frame++) {
			foreach (MonoBehaviour script in Scripts ())
				if (started.Add (script))
					Call (script, "Start");
			foreach (MonoBehaviour script in Scripts ())
				Call (script, "Update");
			Input.keyDown = KeyCode.None;
			GameObject[] active = GameObject.All.Where (g => g.activeSelf).ToArray ();
			foreach (GameObject car in active.Where (g => g.GetComponent<Collider> () != null && !g.GetComponent<Collider> ().isTrigger))
				foreach (GameObject trigger in active.Where (g => g.GetComponent<Collider> () != null && g.GetComponent<Collider> ().isTrigger)) {
					// A pair enters at distance 0.5 or less and gets OnTriggerEnter only when
					// first added; it must move beyond 0.5 and back to get another.
					if (Vector3.Distance (car.transform.position, trigger.transform.position) > 0.5f)
						touching.Remove ((car, trigger));
					else if (touching.Add ((car, trigger)))
						car.SendMessage ("OnTriggerEnter", trigger.GetComponent<Collider> ());
				}
			if (Application.levelToLoad != null) {
				string scene = Application.levelToLoad;
				Application.levelToLoad = null;
				Load (scene);
			}
		}
	}

	// Calls the public method of that name on the script of the scene's buttons.
	public static bool Click (string handler) {
		// Only public instance methods declared on the button script's own class count, not
		// inherited ones; with no scene script, ui is null and the result is false. No frames run
		// here.
		MethodInfo method = ui?.GetType ().GetMethod (handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (method == null)
			return false;
		method.Invoke (ui, null);
		return true;
	}

	// The scene and each active object that a player sees.
	public static string Screen () {
		List<string> lines = new List<string> { "Scene " + Application.loadedLevelName + (Time.timeScale == 0 ? ", time stopped" : "") + (AudioListener.pause ? ", sound stopped" : "") };
		// Each active object gives at most one line, by the first kind it matches; one whose only
		// component is its Transform, such as a shown panel, appears by name, and triggers are
		// left out.
		foreach (GameObject g in GameObject.All.Where (g => g.activeSelf)) {
			Text text = g.GetComponent<Text> ();
			Rigidbody body = g.GetComponent<Rigidbody> ();
			if (text != null && text.enabled)
				lines.Add ("  " + g.name + ": " + text.text + (text.color.Equals (Color.red) ? " (red)" : ""));
			else if (g.GetComponent<hoMove> () != null)
				lines.Add ("  Car " + g.name + " at " + g.transform.position);
			else if (g.GetComponent<WheelRotater> () != null)
				lines.Add ("  " + g.name + " turned " + g.transform.eulerAngles.x + " degrees");
			else if (body != null)
				lines.Add ("  Car " + g.name + (body.isKinematic ? " stopped" : " racing"));
			else if (g.GetComponents<Component> ().Length == 1)
				lines.Add ("  " + g.name);
		}
		return string.Join (Environment.NewLine, lines);
	}
}
