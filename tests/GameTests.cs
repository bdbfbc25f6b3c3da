using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The game's scripts in the example's scene, run through the stand-in's frame loop.</summary>
public class GameTests {
	[Fact]
	public void Start_hides_the_locks_of_the_saved_levels () {
		// Saved level 3 plus one frame for Start: the test expects locks 0 to 2 hidden and 3 to 9
		// shown.
		Scene.Build (3);
		Engine.Frame ();
		Assert.Equal (new[] { false, false, false, true, true, true, true, true, true, true }, Scene.level.lck.Select (l => l.activeSelf));
		Assert.True (Scene.level.panal.activeSelf);
		Assert.False (Scene.level.hideimg.activeSelf);
	}

	[Fact]
	public void Each_level_button_stores_its_index_plays_and_loads () {
		Scene.Build (0);
		AudioSource audio = Scene.level.GetComponent<AudioSource> ();
		for (int n = 1; n <= 10; n++) {
			PlayerPrefs.SetInt ("Level", -1);
			SceneManager.requested = null;
			Scene.Command ("L" + n);
			// Button Ln should store n - 1 as Level, request LoadingScene and play one more sound
			// at 0.7, so the count equals n.
			Assert.Equal ((n - 1, "LoadingScene", n, 0.7f), (PlayerPrefs.GetInt ("Level"), SceneManager.requested, audio.played, audio.lastVolume));
			Assert.Same (Scene.level.button_sound, audio.lastClip);
		}
	}

	[Fact]
	public void Next_and_back_turn_the_page_behind_hideimg () {
		Scene.Build (0);
		Engine.Frame ();
		Scene.Command ("Next");
		Assert.True (Scene.level.hideimg.activeSelf);
		Engine.Run (1.5f);
		Assert.InRange (Panel (), -1250, -1150);
		Assert.False (Scene.level.hideimg.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Scene.Command ("back");
		Engine.Run (1.5f);
		Assert.InRange (Panel (), -50, 50);
	}

	[Fact]
	public void Horizontal_swipes_turn_the_page_their_way () {
		Scene.Build (0);
		Engine.Frame ();
		// A leftward swipe turns to -1200, a rightward one back to 0, the mostly vertical one (20
		// across, 500 in y) leaves 0, and the touch repeats the first; hence three sounds.
		foreach ((string swipe, float x) in new[] { ("swipe 600 300 100 320", -1200f), ("swipe 100 300 600 320", 0), ("swipe 120 100 100 600", 0), ("touch 600 300 100 320", -1200) }) {
			Scene.Command (swipe);
			Engine.Run (1.5f);
			Assert.InRange (Panel (), x - 50, x + 50);
		}
		Assert.Equal (3, Scene.level.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void The_enemy_chases_only_while_seen_says_so () {
		Scene.Build (0);
		Scene.Command ("player 5 0 2");
		Engine.Frame ();
		Assert.Equal ((0f, 0f, 0f), Xyz (Scene.agent.destination));
		Assert.Empty (Scene.seen.anim.bools);
		// With the agent disabled the destination should stay put while the animator still gets
		// brun.
		Scene.agent.enabled = false;
		Scene.Command ("chase");
		Engine.Frame ();
		Assert.Equal ((0f, 0f, 0f), Xyz (Scene.agent.destination));
		Assert.True (Scene.seen.anim.bools["brun"]);
		Assert.Empty (Scene.seen.ganim.bools);
		Scene.agent.enabled = true;
		Engine.Frame ();
		Assert.Equal ((5f, 0f, 2f), Xyz (Scene.agent.destination));

		Scene.Build (0);
		Scene.Command ("gchase");
		Engine.Frame ();
		Assert.True (Scene.seen.ganim.bools["brun"]);
		Assert.Empty (Scene.seen.anim.bools);
	}

	[Fact]
	public void Only_the_player_pushes_the_crate_away () {
		Scene.Build (0);
		Rigidbody body = Scene.crate.GetComponent<Rigidbody> ();
		Scene.Command ("bump wall 1 0 5");
		Assert.Equal ((0f, 0f, 0f), Xyz (body.addedForce));
		// Only the object tagged player should add force: contact (1, 0, 5) against the crate at
		// (1, 0, 0) is expected to give (0, 0, -3).
		Scene.Command ("bump player 1 0 5");
		Assert.Equal ((0f, 0f, -3f), Xyz (body.addedForce));
	}

	static float Panel () => Scene.level.panal.transform.position.x;

	static (float, float, float) Xyz (Vector3 v) => (v.x, v.y, v.z);
}
