// Stand-in for the Unity engine's API (UnityEngine and UnityEngine.UI): only the members that the
// game's scripts and the console host call. It has no frames, physics or scenes of its own; the
// host in example/ does that part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		// The objects of the loaded scene, cleared by the host when it loads another.
		public static List<GameObject> All = new List<GameObject> ();
		public string tag = "";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			All.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		// Calls the method of that name, private too, on each of the object's components.
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, new [] { value });
			}
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return All.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3 ((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance (Vector3 a, Vector3 b) {
			return (float) Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		// A step of at most maxDistanceDelta from current towards target.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			float t = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * t, current.y + (target.y - current.y) * t, current.z + (target.z - current.z) * t);
		}

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }

		public static Color red { get { return new Color (1, 0, 0); } }
	}

	public enum KeyCode { None, F }

	// Saved values, kept in memory: 0 and "" when unset.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) { return prefs.TryGetValue (key, out object value) && value is int i ? i : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object value) && value is string s ? s : ""; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		// The scene asked for, which the host loads at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel (string name) { levelToLoad = name; }
	}

	public static class Time {
		public const float frameTime = 0.02f;
		public static float timeScale = 1f;
		public static float deltaTime { get { return frameTime * timeScale; } }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Input {
		// The key that the host pressed this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text = "";
		public Color color;
	}
}
