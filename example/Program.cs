// The start: lays out one level in code, as the game's scenes are not here, and plays it from
// standard input, one line a frame: "+w" presses w, "-w" releases it, "+Escape" quits.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Lays out each object in code. Lay must run before the first Frame, and the read loop,
/// ShadowAngle and At all rely on the transforms it stores in these fields.
/// </summary>
public static class Program {
	public static Transform player1, player2, cam, shadow, blocker, helper, completion;

	public static void Main () {
		Lay();
		string line;
		// Splitting on spaces with empty entries dropped lets one line carry several keys, as "+w
		// -d", and an empty line runs a frame with no keys. The loop ends with the input or once
		// Frame returns false after a quit.
		while ((line = Console.ReadLine()) != null && Host.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) {
			Console.WriteLine($"player1 {At(player1)} player2 {At(player2)} camera {At(cam)} shadow {ShadowAngle():0} barrier "
				+ (blocker.GetComponent<Collider2D>().enabled ? "closed" : "open") + (helper.GetComponent<Renderer>().enabled ? " helper shown" : " helper hidden")
				+ $" texts {Host.objects.Count(o => o.tag == "Text")} completion {At(completion)}");
		}
	}

	// Players start at (0, 0); a few steps of one key on a diagonal reach each pad.
	public static void Lay () {
		// Clearing first lets Lay run again, once per test, with no objects, started scripts or
		// contacts left from an earlier layout.
		Host.Clear();
		player1 = Player("Player1");
		player2 = Player("Player2");
		GameObject game = Place(0, 0);
		PlayerControllerScript controller = game.AddComponent<PlayerControllerScript>();
		controller.player1 = player1;
		controller.player2 = player2;
		game.AddComponent<Quit>();
		cam = Place(0, 0).transform;
		cam.gameObject.AddComponent<Camera>();
		cam.gameObject.AddComponent<SmoothCamera2D>().target = player1;
		shadow = Place(0, 0).transform;
		Shadow cast = shadow.gameObject.AddComponent<Shadow>();
		cast.player = player1;
		cast.LightSource = Place(0, -3).transform;
		blocker = Place(6, 0).transform;
		blocker.gameObject.AddComponent<Collider2D>();
		Pad<Level1Trigger>(2, 1.2f).blocker = blocker;
		helper = Place(-6, 0).transform;
		helper.gameObject.AddComponent<Renderer>();
		helper.gameObject.AddComponent<Hide>();
		Fall pit = Pad<Fall>(2, -1.2f);
		pit.player1 = player1;
		pit.player2 = player2;
		Destroy zone = Pad<Destroy>(2, -3);
		zone.player1 = player1;
		zone.player2 = player2;
		zone.location = Place(0, 0).transform;
		spawnText sign = Pad<spawnText>(-2, 1.2f);
		sign.prefab = Place(0, 0, "Text").transform;
		// The GameObject constructor puts every new object into the scene. Removing the prefab
		// keeps it out of the frame loop, the overlap checks and the count of Text objects, so
		// only copies made from it appear there.
		Host.objects.Remove(sign.prefab.gameObject);
		sign.loc = Place(-2, 3).transform;
		completion = Place(0, 6).transform;
		completion.gameObject.AddComponent<Completion>().moveTo = Place(10, 6).transform;
		Pad<LevelCompleted>(4, 2.4f);
		Pad<LevelCompleted>(-4, 2.4f);
		Pad<LevelCompleted>(-2, -1.2f);
	}

	/// <summary>
	/// For a turn about z alone, z = sin(θ/2) and w = cos(θ/2), so twice their atan2 gives θ in
	/// degrees: identity gives 0, and z = 1, w = 0 gives 2 × 90 = 180.
	/// </summary>
	public static double ShadowAngle () {
		return 2 * Math.Atan2(shadow.rotation.z, shadow.rotation.w) * 180 / Math.PI;
	}

	static string At (Transform t) {
		return $"({t.position.x:0.00}, {t.position.y:0.00})";
	}

	static GameObject Place (float x, float y, string tag = "Untagged") {
		GameObject o = new GameObject { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static Transform Player (string tag) {
		GameObject o = Place(0, 0, tag);
		o.AddComponent<Collider2D>();
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Animator>();
		o.AddComponent<PlayerAnimator>();
		return o.transform;
	}

	/// <summary>
	/// A collider with no rigidbody is never moved by Host.Step and only reports overlaps, so the
	/// pad's script T gets each player's enter and exit.
	/// </summary>
	static T Pad<T> (float x, float y) where T : MonoBehaviour, new() {
		GameObject o = Place(x, y);
		o.AddComponent<Collider2D>();
		return o.AddComponent<T>();
	}
}
