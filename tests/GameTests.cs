using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The game's scripts in the example's scene, run through the stand-in's frame loop.</summary>
public class GameTests {
	[Fact]
	public void Start_hides_the_locks_of_the_saved_levels () {
		Scene.Build (3);
		Engine.Frame ();
		Assert.Equal (new[] { false, false, false, true, true, true, true, true, true, true }, Scene.level.lck.Select (l => l.activeSelf));
		Assert.True (Scene.level.panal.activeSelf);
		Assert.False (Scene.level.hideimg.activeSelf);
	}
}
