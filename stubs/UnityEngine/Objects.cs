// Stand-in for the Unity engine: objects, components and the scene they live in.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// A removed or missing object tests false.
		public static implicit operator bool(Object o) {
			var go = o is Component c ? c.gameObject : o as GameObject;
			return o != null && (go == null || Engine.objects.Contains(go));
		}

		// Takes the object and its children out of the scene at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.dead.Add((GameObject)obj);
		}

		// Copies the original's object with its components at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = ((Component)original).gameObject;
			var go = new GameObject(from.name) { tag = from.tag };
			foreach (var c in from.components.Where(c => !(c is Transform))) {
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go.transform;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the routine to its first yield now; the engine resumes it each frame after Update.
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { Self }

	public class Transform : Component {
		Vector3 here;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		// World position; children keep their offset when it moves.
		public Vector3 position {
			get { return here; }
			set {
				foreach (var c in children)
					c.position += value - here;
				here = value;
			}
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}

		public Transform Find(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation, Space relativeTo) {
			position += rotation.Turn(translation);
		}

		public void Rotate(Vector3 eulerAngles) {
			rotation.eulerAngles += eulerAngles;
		}
	}
}
