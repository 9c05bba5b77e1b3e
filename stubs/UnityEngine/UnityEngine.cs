// A stand-in for the Unity engine, no part of the game: what the scripts in src/ call, and the host's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static Object FindObjectOfType (Type type) {
			return Host.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		// A new object in the scene, with copies of the original's components.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject { tag = from.tag };
			copy.components = from.components.Select(c => c.Clone(copy)).ToList();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>()) {
				script.Send("Awake");
			}
			return original == from ? copy : copy.components[from.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool (Object o) => (object)o != null;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject () {
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T> () => gameObject.GetComponent<T>();

		internal Component Clone (GameObject to) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = to;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Messages are the scripts' own methods, private ones too, called by name.
		internal void Send (string methodName, params object[] args) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	// A box one unit wide and high around the object's position.
	public class Collider2D : Behaviour {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Animator : Component {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetFloat (string name, float value) => parameters[name] = value;
		public void SetBool (string name, bool value) => parameters[name] = value;
		/// <summary>
		/// A name never set makes these getters throw KeyNotFoundException here, where Unity logs a
		/// warning and returns a default value.
		/// </summary>
		public float GetFloat (string name) => (float)parameters[name];
		public bool GetBool (string name) => (bool)parameters[name];
	}

	// A plain orthographic view, view units wide and high, centred on the camera.
	public class Camera : Behaviour {
		const float view = 10;

		public Vector3 WorldToViewportPoint (Vector3 point) {
			Vector3 at = transform.position;
			return new Vector3((point.x - at.x) / view + 0.5f, (point.y - at.y) / view + 0.5f, point.z - at.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 point) {
			Vector3 at = transform.position;
			return new Vector3((point.x - 0.5f) * view + at.x, (point.y - 0.5f) * view + at.y, point.z + at.z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && v == this;
		public override int GetHashCode () => (x, y, z).GetHashCode();

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 gap = target - current;
			float distance = gap.magnitude;
			return distance <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / distance);
		}

		// A critically damped spring toward target over Time.deltaTime, its speed kept in velocity.
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime) {
			// This stub has no maximum speed and no guard against overshooting the target, both of
			// which Unity's SmoothDamp has.
			float omega = 4 / smoothTime, t = Time.deltaTime, decay = (float)Math.Exp(-omega * t);
			Vector3 offset = current - target, rate = velocity + offset * omega;
			velocity = (velocity - rate * (omega * t)) * decay;
			return target + (offset + rate * t) * decay;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			Vector3 v = axis * (float)(Math.Sin(half) / axis.magnitude);
			return new Quaternion { x = v.x, y = v.y, z = v.z, w = (float)Math.Cos(half) };
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Atan2 (float y, float x) => (float)Math.Atan2(y, x);
	}

	public static class Time {
		/// <summary>
		/// This is a fixed step for every frame and every message here, where Unity's changes with
		/// the frame rate outside FixedUpdate.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	// Keys go down as "+w" and up as "-w", arrows and Escape by their KeyCode names.
	public static class Input {
		internal static string[] keys = { };

		/// <summary>
		/// An unknown name simply gives false here; Unity throws ArgumentException for a key name
		/// it does not know, and names arrows "up", "down", "left", "right" rather than by KeyCode.
		/// </summary>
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
					bool overlap = a.enabled && b.enabled && Math.Abs(gap.x) < 1 && Math.Abs(gap.y) < 1;
					// Only b's scripts get the message, with a as the argument, and no trigger
					// flag is needed. Unity sends it to both objects, each with the other's
					// collider, and only when one of them is a trigger.
					if (overlap ? touching.Add((a, b)) : touching.Remove((a, b))) {
						foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) {
							script.Send(overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D", a);
						}
					}
				}
			}
		}
	}
}
