// A plain stand-in for the Unity engine, the host that loads the game's scripts and that no
// registry serves. It holds only the members that the scripts call, and what a host needs to set
// a scene up and read what the engine would have done: no physics, path finding, rendering,
// audio or scene loading; those calls are only recorded. Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Includes objects with activeSelf false; Unity's FindObjectOfType skips inactive objects
		/// by default.
		/// </summary>
		public static Object FindObjectOfType (Type type) {
			return Engine.objects.SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		/// <summary>
		/// The string becomes the tag here; Unity's GameObject(string) sets the name and leaves the
		/// tag Untagged.
		/// </summary>
		public GameObject (string tag = "Untagged") {
			this.tag = tag;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Console.WriteLine (message);
		}
		/// <summary>
		/// Returns nothing here; Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public void Normalize () {
			Vector3 v = new Vector3 (x, y).normalized;
			x = v.x;
			y = v.y;
		}
		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 left { get { return new Vector3 (-1, 0); } }
		public Vector3 normalized { get { float length = Distance (this, default); return length > 0 ? this * (1 / length) : this; } }
		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator - (Vector3 a) { return a * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return $"({x:0.#}, {y:0.#}, {z:0.#})"; }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> saved = new Dictionary<string, int> ();
		public static int GetInt (string key) { return saved.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { saved[key] = value; }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets this frame's input; Engine.Frame clears it when the frame ends.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public int played;
		public AudioClip lastClip;
		public float lastVolume;
		public void PlayOneShot (AudioClip clip, float volumeScale) {
			played++;
			lastClip = clip;
			lastVolume = volumeScale;
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
	}

	public class Rigidbody : Component {
		public Vector3 addedForce;
		public void AddForce (Vector3 force) { addedForce = addedForce + force; }
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	/// <summary>
	/// The frame loop: Start () on each script in its first frame, then Update () each frame, with
	/// Time.deltaTime the step times Time.timeScale; a coroutine waiting on WaitForSeconds resumes
	/// once that much scaled game time has passed.
	/// </summary>
	public static class Engine {
		const float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)> ();
		static float time;

		public static void NewScene () {
			objects.Clear ();
			started.Clear ();
			waiting.Clear ();
			time = 0;
			Time.timeScale = 1;
		}
		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			GameObject[] scene = objects.ToArray ();
			foreach (GameObject g in scene) Send (g, "Start");
			foreach (GameObject g in scene) Send (g, "Update");
			foreach (var w in waiting.ToArray ()) {
				if (w.at <= time) {
					waiting.Remove (w);
					Resume (w.routine);
				}
			}
			Input.touches = new Touch[0];
			Input.mouseDown = Input.mouseUp = false;
		}
		public static void Run (float seconds) {
			for (int i = 0; i < seconds / step; i++) Frame ();
		}
		/// <summary>Calls the method of that name on each script of the object, as the engine's messages do.</summary>
		public static void Send (GameObject target, string message, params object[] args) {
			// Calls Start and Update even when enabled is false; Unity calls neither on a disabled
			// script.
			foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (message != "Start" || started.Add (m))
					m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (m, args);
			}
		}
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string requested;
		public static void LoadScene (string sceneName) { requested = sceneName; }
	}
}

namespace UnityEngine.UI {
}
