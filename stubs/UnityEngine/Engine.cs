// Stands in for the Unity engine, which can't run here: the frame loop, touches, coroutines, input,
// time and the log, with only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's part: a new world, one frame at a time, and which objects touch.</summary>
	public static class Engine {
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static int frame;
		/// <summary>Fixed steps in each frame: Unity runs none in a frame shorter than its fixed step.</summary>
		public static int fixedSteps = 1;

		/// <summary>Begins a new, empty world.</summary>
		public static void Begin () {
			GameObject.all.Clear ();
			coroutines.Clear ();
			Input.held.Clear ();
			Input.before.Clear ();
			frame = 0;
			fixedSteps = 1;
		}

		/// <summary>Plays one frame with these keys held, in Unity's order.</summary>
		public static void Frame (params KeyCode[] keys) {
			frame++;
			Input.before = Input.held;
			Input.held = new HashSet<KeyCode> (keys);
			for (int step = 0; step < fixedSteps; step++) {
				Scripts ("FixedUpdate");
				foreach (var o in GameObject.all) {
					var body = o.GetComponent<Rigidbody2D> ();
					if (o.activeSelf && body != null) {
						body.Step (Time.deltaTime);
					}
				}
			}
			Scripts ("Update");
			foreach (var co in coroutines.ToArray ()) {
				if (co.wake <= frame) {
					coroutines.Remove (co);
					Resume (co);
				}
			}
		}

		/// <summary>Objects a and b touch: each hears of the other's collider when both colliders are
		/// enabled on active objects and at least one is a trigger.</summary>
		public static void Touch (GameObject a, GameObject b, string message = "OnTriggerEnter2D") {
			Collider2D ca = a.GetComponent<Collider2D> (), cb = b.GetComponent<Collider2D> ();
			if (ca != null && cb != null && ca.enabled && cb.enabled && a.activeSelf && b.activeSelf && (ca.isTrigger || cb.isTrigger)) {
				a.SendMessage (message, cb);
				b.SendMessage (message, ca);
			}
		}

		/// <summary>Objects a and b stop touching, under the same rule.</summary>
		public static void Part (GameObject a, GameObject b) {
			Touch (a, b, "OnTriggerExit2D");
		}

		static void Scripts (string method) {
			foreach (var o in GameObject.all) {
				foreach (var s in o.GetComponents<MonoBehaviour> ()) {
					if (o.activeSelf && s.enabled) {
						Call (s, method, null);
					}
				}
			}
		}

		/// <summary>Calls a script's method by name, private ones too; an exception is logged and the game goes on, as in Unity.</summary>
		internal static void Call (Component c, string method, object value) {
			var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.Message);
			}
		}

		/// <summary>Runs a coroutine to its next yield and schedules it for the frame its wait ends.</summary>
		internal static void Resume (Coroutine co) {
			if (co.routine.MoveNext ()) {
				var wait = co.routine.Current as WaitForSeconds;
				co.wake = frame + (wait == null ? 1 : (int)Math.Round (wait.seconds / Time.deltaTime));
				coroutines.Add (co);
			}
		}
	}

	public sealed class Coroutine {
		internal IEnumerator routine;
		internal int wake;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, RightShift, KeypadEnter, Space, A, D, E, O, P, S, W }

	/// <summary>Down and up are the edges between a frame's keys and the frame's before.</summary>
	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), before = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !before.Contains (key);
		}

		public static bool GetKeyDown (string name) {
			return GetKeyDown (name == "enter" ? KeyCode.KeypadEnter : Enum.Parse<KeyCode> (name, true));
		}

		public static bool GetKeyUp (KeyCode key) {
			return !held.Contains (key) && before.Contains (key);
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
