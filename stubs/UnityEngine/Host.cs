// A stand-in for the Unity engine, no part of the game: time, keys, quitting, and the host's frame loop.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	// Keys go down as "+w" and up as "-w", arrows and Escape by their KeyCode names.
	public static class Input {
		internal static string[] keys = { };

		public static bool GetKeyDown (string name) => keys.Contains("+" + name);
		public static bool GetKeyUp (string name) => keys.Contains("-" + name);
		public static bool GetKeyDown (KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKeyUp (KeyCode key) => GetKeyUp(key.ToString());
	}

	public static class Application {
		internal static bool quit;

		public static void Quit () {
			quit = true;
		}
	}

	// The host's part: the scene, and the frame loop that runs its scripts and moves its bodies.
	public static class Host {
		public static List<GameObject> objects = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Clear () {
			objects.Clear();
			started.Clear();
			touching.Clear();
			Application.quit = false;
		}

		// Runs one frame with the keys that went down or up in it; false, running nothing, once the game has quit.
		public static bool Frame (params string[] keys) {
			if (Application.quit) {
				return false;
			}
			Input.keys = keys;
			foreach (MonoBehaviour script in Scripts().Where(started.Add)) {
				script.Send("Start");
			}
			foreach (MonoBehaviour script in Scripts()) {
				script.Send("FixedUpdate");
			}
			Step();
			foreach (MonoBehaviour script in Scripts()) {
				script.Send("Update");
			}
			return true;
		}

		static List<MonoBehaviour> Scripts () => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();

		// Moves each body by its velocity, then tells an object when its collider begins or stops overlapping a body's.
		static void Step () {
			List<Collider2D> colliders = objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			foreach (Rigidbody2D body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
			}
			foreach (Collider2D a in colliders.Where(c => c.rigidbody2D != null)) {
				foreach (Collider2D b in colliders.Where(c => c != a)) {
					Vector3 gap = a.transform.position - b.transform.position;
					bool overlap = a.enabled && b.enabled && System.Math.Abs(gap.x) * 2 < a.size.x + b.size.x && System.Math.Abs(gap.y) * 2 < a.size.y + b.size.y;
					if (overlap ? touching.Add((a, b)) : touching.Remove((a, b))) {
						b.gameObject.SendMessage(overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D", a);
					}
				}
			}
		}
	}
}
