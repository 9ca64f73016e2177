// Stands in for the Unity engine, which can't run here: its objects and components, with only the
// members that the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		/// <summary>Only active objects are found, as in Unity.</summary>
		public static GameObject Find (string name) {
			return all.Find (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage (string method, object value = null) {
			foreach (var c in GetComponents<MonoBehaviour> ()) {
				Engine.Call (c, method, value);
			}
		}

		internal T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine at once to its first yield; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			var co = new Coroutine { routine = routine };
			Engine.Resume (co);
			return co;
		}
	}

	/// <summary>Nothing is parented, so the local position is the position.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}
	}

	public class Rigidbody2D : Component {
		public float mass = 1f;
		public float drag;
		Vector2 velocity, force;

		public void AddForce (Vector2 f) {
			force = new Vector2 (force.x + f.x, force.y + f.y);
		}

		/// <summary>One fixed step: the forces give velocity, linear drag damps it, velocity moves the body; no gravity.</summary>
		internal void Step (float dt) {
			float damp = 1f / (1f + drag * dt);
			velocity = new Vector2 ((velocity.x + force.x / mass * dt) * damp, (velocity.y + force.y / mass * dt) * damp);
			force = new Vector2 (0f, 0f);
			transform.position = transform.position + new Vector3 (velocity.x * dt, velocity.y * dt, 0f);
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	/// <summary>Has no shape: the host says which objects touch.</summary>
	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	/// <summary>Plays no clips; keeps its parameters. A trigger reads back as a bool, as in Unity.</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public float speed = 1f;

		public void SetBool (string name, bool value) {
			parameters [name] = value;
		}

		public void SetTrigger (string name) {
			parameters [name] = true;
		}

		public bool GetBool (string name) {
			return parameters.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}
