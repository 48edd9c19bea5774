// Stand-in for the Unity engine: the components the scripts reach, and the assets they hold.
using System.Collections.Generic;

namespace UnityEngine {
	// Mass 1: a force adds itself times one physics step (0.02 s) to the velocity.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(float x, float y, float z) {
			velocity += new Vector3(x, y, z) * 0.02f;
		}
	}

	// A sphere around the object's position.
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	// Every clip plays one second of game time, then the next queued one starts.
	public class Animation : Component {
		public string playing { get; private set; }
		float since;
		Queue<string> queued = new Queue<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) {
			queued.Clear();
			playing = animation;
			since = Time.time;
		}

		public void PlayQueued(string animation) {
			if (playing == null)
				Play(animation);
			else
				queued.Enqueue(animation);
		}

		public void CrossFadeQueued(string animation) {
			PlayQueued(animation);
		}

		public bool IsPlaying(string name) {
			return playing == name;
		}

		internal void Advance() {
			if (playing != null && Time.time - since >= 1) {
				playing = queued.Count > 0 ? queued.Dequeue() : null;
				since += 1;
			}
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		// The clip last played by any source, for the host to show.
		public static AudioClip last;

		public void Play() {
			isPlaying = true;
			last = clip;
		}
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class GUISkin : Object { }

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Color color;
		public Rect pixelInset;
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
	}

	public class Material {
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public void SetTextureOffset(string name, Vector2 offset) {
			mainTextureOffset = offset;
		}

		public void SetTextureScale(string name, Vector2 scale) {
			mainTextureScale = scale;
		}
	}
}
