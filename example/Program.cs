// The host's part: builds a level's scene in code, wired as the engine's inspector would, then
// plays it on commands read from standard input and prints one line of what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The level comes from the first argument, 1 when none is given; int.Parse throws on text that is
// not a whole number.
Level.Load(args.Length > 0 ? int.Parse(args[0]) : 1);
string line;
// Reading stops at end of input or once Application.quitting is set, so no command after a quit is
// read.
while (!Application.quitting && (line = Console.ReadLine()) != null) {
	// Blank lines are skipped because Run reads the first word of the line and would find none.
	if (line.Trim() == "")
		continue;
	Level.Run(line);
	Console.WriteLine(Level.Show());
}

public static class Level {
	public static GameObject body, model, cue;
	static Action follow;
	static Transform[] shown;
	static float pausedScale;

	/// <summary>
	/// The parent is set after the position, and setting a parent keeps the world position, so the
	/// given coordinates are world ones and the child then moves with its parent by the same
	/// offset.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Fills the public fields sonido1 to sonido4 by reflection with clips of the same names;
	/// GetField gives null for a missing field, so T must declare all four.
	/// </summary>
	static T Sounds<T>(GameObject go) where T : Component, new() {
		var script = go.AddComponent<T>();
		foreach (var n in new[] { 1, 2, 3, 4 })
			typeof(T).GetField("sonido" + n).SetValue(script, Clip("sonido" + n));
		return script;
	}

	static void Trigger(GameObject go, float radius) {
		var trigger = go.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.radius = radius;
	}

	/// <summary>
	/// Each hazard waits at height 50, far from the body at the origin, so its trigger of radius 1
	/// touches nothing until something moves it.
	/// </summary>
	static GameObject Hazard(string name, GameObject parent, string sound) {
		var go = Make(name, 0, 50, 0, parent);
		Trigger(go, 1);
		go.AddComponent<AudioSource>().clip = Clip(sound);
		return go;
	}

	static GUIText Text(string name, string text = "") {
		var t = Make(name, 0, 0, 0).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	// Builds the level's scene and plays its first frame.
	public static void Load(int level) {
		Application.LoadLevel(level);
		body = Make("body", 0, 0, 0, null, "Player");
		body.AddComponent<Rigidbody>().useGravity = false;
		body.AddComponent<Collider>();
		body.AddComponent<AudioSource>();
		model = Make("model", 0, 0, 0, body, "Model");
		model.AddComponent<Animation>();
		// The model is a kinematic trigger under the body: physics never moves it by itself, but
		// it keeps its offset as the body moves.
		model.AddComponent<Collider>().isTrigger = true;
		model.AddComponent<Rigidbody>().isKinematic = true;
		Make("camera", 0, 10, 0, null, "MainCamera");
		if (level == 3)
			Tarantula();
		else
			Falling(level);
		Engine.Step();
		// INSANE is set only after the first Step, so anything that read it during that frame's
		// Start or Update calls saw its earlier value.
		if (level == 2)
			record.INSANE = true;
	}

	static void Falling(int level) {
		// Any level other than 1 and 3 gets level 2's set-up: movementFaith here and tillingLevel2
		// below.
		if (level == 1) {
			var m = Sounds<movement>(body);
			follow = () => m.wasd = false;
		} else {
			var m = Sounds<movementFaith>(body);
			m.guiTouch = Text("touch hint", "Swipe to move");
			m.guiTouch2 = Text("touch hint 2", "Slide for speed");
			m.slider = new GUISkin();
			follow = () => m.wasd = false;
		}
		var spawner = Make("spawner", 0, 0, 0);
		// Spheres 1 to 5 sit at x = -12 and 6 to 10 at x = 12, with z = (i - 1) % 5 * 2 - 4
		// stepping -4, -2, 0, 2, 4; sphere 7, for example, is at (12, 0, -2).
		for (int i = 1; i <= 10; i++)
			Make("Sphere" + i, i > 5 ? 12 : -12, 0, (i - 1) % 5 * 2 - 4, spawner);
		var plane = Hazard("plane", spawner, "crash");
		var p = plane.AddComponent<planeMove>();
		p.speed = new Vector3(0, 0, 10);
		var shark = Hazard("shark", spawner, "bite");
		shark.AddComponent<Animation>();
		var s = shark.AddComponent<planeMove>();
		s.tiburon = true;
		s.speed = new Vector3(0, 0, -8);
		s.rotacion = new Vector3(0, 0, 180);
		var sharkEat = Make("sharkEat", 0, 50, 0, shark);
		sharkEat.AddComponent<Renderer>();
		var cow = Hazard("cow", spawner, "moo");
		var c = cow.AddComponent<planeMove>();
		c.vaca = true;
		c.speed = new Vector3(-6, 0, 0);
		c.rotacion = new Vector3(360, 0, 0);
		var ps = spawner.AddComponent<planeSpawner>();
		spawner.AddComponent<AudioSource>();
		ps.plane = plane.transform;
		ps.shark = shark.transform;
		ps.cow = cow.transform;
		ps.sharkEat = sharkEat.transform;
		ps.planeSound = Clip("planeSound");
		ps.sharkSound = Clip("sharkSound");
		ps.cowSound = Clip("cowSound");
		shown = new[] { plane.transform, shark.transform, cow.transform };

		var explosion = Make("explosion", 0, 0, 0);
		explosion.AddComponent<Renderer>();
		explosion.AddComponent<spriteScript>();
		Engine.objects.Remove(explosion); // a prefab, not in the scene
		var blood = Make("blood", 0, 0, 0).AddComponent<GUITexture>();
		blood.enabled = false;
		var lives = Make("lives", 0, 0, 0);
		lives.AddComponent<GUITexture>();
		lives.AddComponent<AudioSource>();
		var v = lives.AddComponent<vidas>();
		v.vida1 = new Texture2D { name = "vida1" };
		v.vida2 = new Texture2D { name = "vida2" };
		v.vida3 = new Texture2D { name = "vida3" };
		v.explosion = explosion.transform;
		v.muerte = sharkEat.transform;
		v.blood = blood;
		v.spawner1 = v.spawner2 = spawner.transform;
		v.hodie = Clip("hodie");

		var splatter = Make("bloodSplatter", 0, 0, 0);
		splatter.AddComponent<GUITexture>();
		splatter.AddComponent<AudioSource>().clip = Clip("splat");
		splatter.AddComponent<bloodSplatter>();
		var timer = Text("timer");
		timer.gameObject.AddComponent<puntaje>();
		Text("best").gameObject.AddComponent<record>();
		var screen = Make("score screen", 0, 0, 0);
		screen.AddComponent<GUITexture>();
		screen.AddComponent<AudioSource>().clip = Clip("newBest");
		var bar = screen.AddComponent<scoreBar>();
		bar.opacidad = 0.8f;
		bar.score = Text("score");
		bar.scoreBest = Text("score best");
		bar.puntaje = timer;
		var background = Make("background", 0, -20, 0);
		background.AddComponent<Renderer>();
		if (level == 1)
			background.AddComponent<tilling>();
		else
			background.AddComponent<tillingLevel2>();
	}

	static void Tarantula() {
		var m = body.AddComponent<movementTarantula>();
		follow = () => m.wasd = false;
		cue = Make("cue", 0, 0, 0);
		var intro = model.AddComponent<taranIntro>();
		intro.cubo = cue.transform;
		intro.dialogos = Text("dialog", "...").gameObject;
		var spawner = Make("spawner", 0, 0, 0);
		// The spheres zigzag: odd ones at x = -3, even ones at x = 3, each 2 units higher, so
		// sphere 1 is at (-3, 2, 0) and sphere 8 at (3, 16, 0).
		for (int i = 1; i <= 8; i++)
			Make("Sphere" + i, i % 2 == 0 ? 3 : -3, 2 * i, 0, spawner);
		spawner.AddComponent<AudioSource>();
		var ps = spawner.AddComponent<planeSpawner1>();
		ps.sharkSound = Clip("sharkSound");
		ps.shark = Make("shark", 0, 50, 0, spawner).transform;
		ps.hole1 = Hole("hole1", -2);
		ps.hole2 = Hole("hole2", 2);
		var shadow = Make("shadow", 0, 0, 5);
		shadow.AddComponent<sombra>();
		shown = new[] { ps.shark, ps.hole1, ps.hole2, shadow.transform };
	}

	static Transform Hole(string name, float x) {
		var hole = Make(name, x, 30, 0);
		Trigger(hole, 3);
		hole.AddComponent<@return>();
		return hole.transform;
	}

	/// <summary>
	/// Invariant culture makes a decimal point parse the same on any locale; text that is not a
	/// number throws.
	/// </summary>
	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// Plays one command: its input on the next frame, then half a second (25 frames) of play.
	public static void Run(string command) {
		var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Each frame advances game time by 0.02 s times timeScale, so these 25 frames are 0.75 s
		// of game time when the scale is 1.5.
		int frames = 25;
		switch (w[0]) {
		case "swipe":
			// The finger moves for one frame and is lifted on the first of the frames below;
			// touchCount is set again because every Step resets it to 0.
			Input.touchCount = 1;
			Input.touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), Number(w[2])) };
			Engine.Step();
			Input.touchCount = 1;
			Input.touch.phase = TouchPhase.Ended;
			break;
		case "follow": follow(); break;
		// wait replaces the 25 frames with its seconds times 50, truncated, so wait 0.1 gives 5
		// frames.
		case "wait": frames = (int)(Number(w[1]) * 50); break;
		// The current scale is kept so resume can restore it; at scale 0 the frames still run but
		// game time stands still.
		case "pause": pausedScale = Time.timeScale; Time.timeScale = 0; break;
		case "resume": Time.timeScale = pausedScale; break;
		// slide steps no frame of its own; its value waits in GUI.dragged until a later frame
		// draws a slider.
		case "slide": GUI.dragged = Number(w[1]); break;
		// Only level 3 makes cue; the tests show its x scale of 5 setting off the tarantula's
		// jump.
		case "cue": cue.transform.localScale = new Vector3(5, 1, 1); break;
		// Any other word is taken as a key name, down for the next frame only.
		default: Input.Press(w[0]); break;
		}
		for (int i = 0; i < frames && !Application.quitting; i++)
			Engine.Step();
	}

	public static string Show() {
		// Both lookups give null once the object is gone, and Object's implicit bool then makes
		// Show print gone or -.
		var player = GameObject.FindWithTag("Player");
		var m = GameObject.FindWithTag("Model");
		var texts = Engine.objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null && t.enabled).Select(t => t.text);
		return string.Format("t={0:F2} player={1} lives={2} texts=[{3}] anim={4} sound={5} {6}", Time.time,
			player ? player.transform.position.ToString() : "gone", STATICS.VIDAS, string.Join(" | ", texts),
			m ? m.animation.playing ?? "-" : "-", AudioSource.last ? AudioSource.last.name : "-",
			string.Join(" ", shown.Select(s => s.gameObject.name + "=" + s.position)));
	}
}
