// Stand-in for the Unity engine: time, input, randomness, screen, application, saved prefs and GUI.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	// Keys and the finger are set by the host for the next frame and cleared after it.
	public static class Input {
		internal static List<string> keys = new List<string>();
		public static int touchCount;
		public static Touch touch;

		public static void Press(string key) {
			keys.Add(key);
		}

		public static bool GetKeyDown(string name) {
			return keys.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key.ToString().ToLower());
		}

		public static Touch GetTouch(int index) {
			return touch;
		}
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		public static int seed {
			set { numbers = new System.Random(value); }
		}

		// max is left out.
		public static int Range(int min, int max) {
			return numbers.Next(min, max);
		}
	}

	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Round(float f) { return (float)System.Math.Round(f); }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application {
		public static int loadedLevel { get; private set; }
		public static bool quitting { get; private set; }

		// Empties the scene and starts the level's time afresh.
		public static void LoadLevel(int index) {
			Engine.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			loadedLevel = index;
			quitting = false;
		}

		public static void Quit() {
			quitting = true;
		}
	}

	// Kept in a small file in the working folder, so the values last from run to run.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";

		static Dictionary<string, float> Load() {
			if (!File.Exists(file))
				return new Dictionary<string, float>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key) {
			return Load().TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetFloat(string key, float value) {
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
		}

		public static void DeleteAll() {
			File.Delete(file);
		}
	}

	public static class GUI {
		public static GUISkin skin;
		// Where the user has dragged the slider, set by the host; taken by the next slider drawn.
		public static float? dragged;

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (dragged == null)
				return value;
			value = System.Math.Clamp(dragged.Value, leftValue, rightValue);
			dragged = null;
			return value;
		}
	}
}
