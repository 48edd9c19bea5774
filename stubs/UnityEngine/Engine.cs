// Stand-in for the Unity engine: the scene and the frame step, which the host calls 50 times a
// game second.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> dead = new HashSet<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear() {
			objects.Clear();
			dead.Clear();
			routines.Clear();
			touching.Clear();
			AudioSource.last = null;
		}

		public static void Step() {
			// Each frame lasts a fixed 0.02 s times timeScale, unlike Unity, whose deltaTime
			// follows the real frame time.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			Physics();
			foreach (var b in Behaviours())
				Call(b, "Update");
			foreach (var r in routines.ToArray()) {
				if (!r.owner)
					routines.Remove(r);
				else if (Time.time + 0.0001f >= r.until) {
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			}
			foreach (var a in All<Animation>())
				a.Advance();
			foreach (var b in Behaviours())
				Call(b, "OnGUI");
			foreach (var go in dead)
				Remove(go);
			dead.Clear();
			Input.keys.Clear();
			Input.touchCount = 0;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		static void Physics() {
			foreach (var rb in All<Rigidbody>().Where(rb => !rb.isKinematic)) {
				if (rb.useGravity)
					rb.velocity.y -= 9.81f * Time.deltaTime;
				rb.transform.position += rb.velocity * Time.deltaTime;
			}
			var colliders = All<Collider>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					var d = a.transform.position - b.transform.position;
					float r = a.radius + b.radius;
					// Pairs meet as spheres, with no check for the Rigidbody that Unity needs for
					// trigger messages, and parting sends no OnTriggerExit, which Unity would
					// send.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || d.x * d.x + d.y * d.y + d.z * d.z >= r * r) {
						touching.Remove((a, b));
						continue;
					}
					if (touching.Add((a, b))) {
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}
					Send(a, "OnTriggerStay", b);
					Send(b, "OnTriggerStay", a);
				}
		}

		static void Send(Collider to, string message, Collider other) {
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray())
				Call(b, message, other);
		}

		static void Remove(GameObject go) {
			objects.Remove(go);
			foreach (var child in go.transform.children)
				Remove(child.gameObject);
		}

		static T[] All<T>() {
			return objects.ToArray().SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			return All<MonoBehaviour>().Where(b => b.enabled);
		}

		// The engine calls its messages by name, public or private.
		static object Call(MonoBehaviour b, string message, params object[] args) {
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
