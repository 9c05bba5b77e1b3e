// A stand-in for the Unity engine, no part of the game: the objects and components that src/ calls.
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

		// Calls the message on each of this object's scripts that has it.
		internal void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				script.Send(methodName, value);
			}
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

	// A box of the given size around the object's position.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Animator : Component {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetFloat (string name, float value) => parameters[name] = value;
		public void SetBool (string name, bool value) => parameters[name] = value;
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
}
