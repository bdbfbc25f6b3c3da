// Does the engine's part: builds the game's scene, runs its frames, and turns typed lines into
// button clicks, swipes, touches, moves and collisions. The saved glob_level is the first argument.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the scene's pieces in statics for Command, State and the tests; Build must run first, as
/// both read these fields.
/// </summary>
public static class Scene {
	public static Happy_level level;
	public static seen seen;
	public static GameObject player;
	public static NavMeshAgent agent;
	public static GameObject crate;

	/// <summary>
	/// Each input line is one command, then 1.5 seconds of 0.02 steps, about 75 frames, then one
	/// state line.
	/// </summary>
	static void Main (string[] args) {
		Build (args.Length > 0 ? int.Parse (args[0]) : 0);
		Engine.Frame ();
		Console.WriteLine (State ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
			Engine.Run (1.5f);
			Console.WriteLine (State ());
		}
	}

	public static void Build (int glob_level) {
		// Clears objects, started scripts and coroutines, but not PlayerPrefs, so Level survives a
		// rebuild.
		Engine.NewScene ();
		// Set before the first frame, in which the scripts' Start runs.
		PlayerPrefs.SetInt ("glob_level", glob_level);
		GameObject menu = new GameObject ();
		level = menu.AddComponent<Happy_level> ();
		menu.AddComponent<AudioSource> ();
		level.button_sound = new AudioClip ();
		level.panal = new GameObject ();
		level.hideimg = new GameObject ();
		level.lck = Enumerable.Range (0, 10).Select (i => new GameObject ()).ToArray ();
		new GameObject ().AddComponent<Gamemanager> ();
		seen = new GameObject ().AddComponent<seen> ();
		seen.anim = new GameObject ().AddComponent<Animator> ();
		seen.ganim = new GameObject ().AddComponent<Animator> ();
		player = new GameObject ("player");
		GameObject enemy = new GameObject ();
		agent = enemy.AddComponent<NavMeshAgent> ();
		EnemyChasing chasing = enemy.AddComponent<EnemyChasing> ();
		chasing.players = chasing.destnation = player.transform;
		crate = new GameObject ();
		crate.transform.position = new Vector3 (1, 0, 0);
		crate.AddComponent<Rigidbody> ();
		crate.AddComponent<addforce> ();
	}

	public static void Command (string line) {
		// Missing or unreadable words count as 0; "swipe 600 300 100 320" gives at (600, 300, 100)
		// and to (100, 320, 0).
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Vector3 at = new Vector3 (Number (w, 1), Number (w, 2), Number (w, 3));
		Vector3 to = new Vector3 (Number (w, 3), Number (w, 4));
		if (Regex.IsMatch (w[0], "^(L([1-9]|10)|Next|back)$")) {
			// Calls the method named by the word, such as L3, on the menu object's scripts,
			// outside any frame.
			Engine.Send (level.gameObject, w[0]);
		} else if (w[0] == "swipe" || w[0] == "touch") {
			// A touch also comes as the mouse, as the engine simulates it by default.
			bool touch = w[0] == "touch";
			Input.touches = touch ? new[] { new Touch { phase = TouchPhase.Began, position = at } } : new Touch[0];
			Input.mousePosition = at;
			Input.mouseDown = true;
			// Press and release each get a frame, since Frame clears the input as it ends.
			Engine.Frame ();
			Input.touches = touch ? new[] { new Touch { phase = TouchPhase.Ended, position = to } } : new Touch[0];
			Input.mousePosition = to;
			Input.mouseUp = true;
			Engine.Frame ();
		} else if (w[0] == "player") {
			player.transform.position = at;
		} else if (w[0] == "chase") {
			seen.chase = true;
		} else if (w[0] == "gchase") {
			seen.gchase = true;
		} else if (w[0] == "bump") {
			at = new Vector3 (Number (w, 2), Number (w, 3), Number (w, 4));
			// Word 1 is the other object's tag, words 2 to 4 the contact point; no frame runs.
			Engine.Send (crate, "OnCollisionEnter", new Collision { gameObject = new GameObject (w[1]), contacts = new[] { new ContactPoint { point = at } } });
		} else {
			Console.WriteLine ("unknown: " + line);
		}
	}

	/// <summary>
	/// Gives 0 when index i is past the end or the word is not a number.
	/// </summary>
	static float Number (string[] w, int i) {
		return i < w.Length && float.TryParse (w[i], out float f) ? f : 0;
	}

	public static string State () {
		// locks shows # per shown lock and - per hidden one; a brun never set reads false.
		return $"Level={PlayerPrefs.GetInt ("Level")} scene={SceneManager.requested} sounds={level.GetComponent<AudioSource> ().played}"
			+ $" panel.x={level.panal.transform.position.x:0.#} hideimg={level.hideimg.activeSelf}"
			+ $" locks={string.Concat (level.lck.Select (l => l.activeSelf ? '#' : '-'))} agent={agent.destination}"
			+ $" anim={seen.anim.bools.GetValueOrDefault ("brun")} ganim={seen.ganim.bools.GetValueOrDefault ("brun")}"
			+ $" force={crate.GetComponent<Rigidbody> ().addedForce}";
	}
}
