/*
 * Drives the level from Program.Lay through whole frames with key strings, then asserts on
 * velocities, animator values, positions, collider and renderer flags and spawned objects. Walk
 * turns a count of steps into frames with the key held, the press frame included, plus one release
 * frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is shared: the tests stay in one class, which xunit runs one test at a time.
public class LevelTests {
	Transform player1, player2;

	/// <summary>
	/// xunit makes a new instance for each test, so every test starts from a freshly laid scene.
	/// </summary>
	public LevelTests () {
		Program.Lay();
		player1 = Program.player1;
		player2 = Program.player2;
	}

	// Holds the key for as many frames as it takes to go that many steps, then releases it.
	static void Walk (string key, int steps) {
		Host.Frame("+" + key);
		// Walk("w", 3) runs four frames: the press, two empty ones and the release.
		for (int i = 1; i < steps; i++) {
			Host.Frame();
		}
		Host.Frame("-" + key);
	}

	[Fact]
	public void KeysMoveThePlayersOnDiagonalsUntilReleased () {
		string[] keys = { "w", "s", "a", "d", "UpArrow", "DownArrow", "LeftArrow", "RightArrow" };
		// Index modulo 4 pairs w, s, a, d and the four arrows with the same velocities; for
		// example, a and LeftArrow both give (-20, 12).
		float[] x = { 20, -20, -20, 20 }, y = { 12, -12, 12, -12 };
		for (int i = 0; i < keys.Length; i++) {
			Transform player = i < 4 ? player1 : player2;
			Host.Frame("+" + keys[i]);
			Assert.Equal(new Vector2(x[i % 4], y[i % 4]), player.rigidbody2D.velocity);
			Host.Frame("-" + keys[i]);
			Assert.Equal(new Vector2(0, 0), player.rigidbody2D.velocity);
		}
	}

	[Fact]
	public void AnimatorFollowsTheVelocity () {
		Animator anim = player1.GetComponent<Animator>();
		Host.Frame("+a");
		Assert.True(anim.GetBool("Idle"));
		Host.Frame();
		Assert.Equal(-20, anim.GetFloat("VelocityX"));
		Assert.Equal(12, anim.GetFloat("VelocityY"));
		Assert.False(anim.GetBool("Idle"));
		Host.Frame("-a");
		Host.Frame();
		Assert.True(anim.GetBool("Idle"));
	}

	[Fact]
	public void CameraEasesAfterPlayer1 () {
		Walk("w", 4);
		Vector3 before = Program.cam.position;
		Host.Frame();
		Vector3 after = Program.cam.position;
		Assert.True(before.x < after.x && after.x < player1.position.x);
		Assert.True(before.y < after.y && after.y < player1.position.y);
	}

	[Fact]
	public void ShadowTurnsAwayFromTheLight () {
		Host.Frame();
		Assert.Equal(180, Program.ShadowAngle(), 3);
		Walk("a", 5);
		double away = Math.Atan2(player1.position.y + 3, player1.position.x) * 180 / Math.PI;
		Assert.Equal(away + 90, Program.ShadowAngle(), 3);
	}

	[Fact]
	public void PadOpensTheBarrierWhileAPlayerStandsOnIt () {
		Collider2D barrier = Program.blocker.GetComponent<Collider2D>();
		// At 0.02 s a frame, a step at (20, 12) covers (0.4, 0.24). Three steps put player2 at
		// (1.2, 0.72), within one unit of the pad at (2, 1.2) on both axes, and five more reach
		// (3.2, 1.92), 1.2 off in x.
		Walk("UpArrow", 3);
		Assert.False(barrier.enabled);
		Walk("UpArrow", 5);
		Assert.True(barrier.enabled);
	}

	[Fact]
	public void PitPullsAPlayerDownAndTheZoneBelowPutsItBack () {
		Walk("d", 3);
		float top = player1.position.y;
		Host.Frame();
		Assert.True(player1.position.y < top);
		Host.Frame();
		Assert.Equal(Vector3.zero, player1.position);
	}

	[Fact]
	public void SignSpawnsATextAtLocOnEachEntry () {
		Walk("a", 3);
		Walk("LeftArrow", 3);
		var texts = Host.objects.Where(o => o.tag == "Text");
		Assert.Equal(new[] { new Vector3(-2, 3, 0), new Vector3(-2, 3, 0) }, texts.Select(o => o.transform.position));
	}

	[Fact]
	public void HelperIsHiddenOnceTheLevelStarts () {
		Renderer renderer = Program.helper.GetComponent<Renderer>();
		Assert.True(renderer.enabled);
		Host.Frame();
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void EscapeQuits () {
		Host.Frame("+w");
		Assert.True(Host.Frame("+Escape"));
		Vector3 at = player1.position;
		Assert.False(Host.Frame());
		Assert.Equal(at, player1.position);
	}

	[Fact]
	public void ThreeDifferentLevelPadsMoveTheCompletionObject () {
		// Eight steps reach (3.2, 1.92) on the pad at (4, 2.4). One step back to (2.8, 1.68)
		// leaves it and one forward enters it again, so that pad is entered twice before player2
		// reaches (-4, 2.4).
		Walk("w", 8);
		Walk("s", 1);
		Walk("w", 1);
		Walk("LeftArrow", 8);
		Assert.Equal(new Vector3(0, 6, 0), Program.completion.position);
		Walk("s", 11);
		Assert.Equal(0.1f, Program.completion.position.x, 4);
		for (int i = 0; i < 100; i++) {
			Host.Frame();
		}
		Assert.Equal(new Vector3(10, 6, 0), Program.completion.position);
	}
}
