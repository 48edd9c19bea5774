/*
 * Plays the example's levels through Level.Load, Level.Run and single Engine.Step calls, then
 * checks what the scene holds: the body's position, the lives in STATICS.VIDAS, the model's clip,
 * the last sound, GUI texts and saved bests. Everything these calls touch is static, from the
 * scene list and Time to Input and the prefs file, so the tests run one at a time and each Load
 * starts a fresh scene. Some tests fix the Random seed, move hazards by hand or set the lives
 * directly to reach a case without playing up to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The levels, played through the example's scenes as the start plays them.
public class LevelTests {
	/// <summary>
	/// The prefs file and movementFaith.hSliderValue outlive a test, so each test starts with no
	/// saved bests and the slider at 1.
	/// </summary>
	public LevelTests() {
		PlayerPrefs.DeleteAll();
		movementFaith.hSliderValue = 1;
	}

	static GameObject Named(string name) { return Engine.objects.Find(o => o.name == name); }
	static Vector3 Body { get { return Level.body.transform.position; } }

	[Fact]
	public void A_key_dashes_the_body_about_1_4_units_then_a_fall_clip_and_a_sound_follow() {
		Level.Load(1);
		Level.Run("w");
		Assert.InRange(Body.z, 1.4f, 1.5f);
		Assert.Equal(0, Body.x);
		Assert.Equal("jumpAerialF", Level.model.animation.playing);
		Assert.StartsWith("sonido", AudioSource.last.name);
		Level.Run("wait 0.5");
		Assert.Contains(Level.model.animation.playing, new[] { "fall", "fallAerial", "fallSpecial" });
	}

	[Fact]
	public void A_swipe_dashes_along_its_larger_axis_and_a_tie_goes_vertical() {
		Level.Load(1);
		Level.Run("swipe -30 5");
		// -30 outweighs 5, so the dash goes along x, to the negative side.
		Assert.InRange(Body.x, -1.5f, -1.4f);
		// Equal sizes choose the vertical axis, and a negative y gives a dash toward negative z.
		Level.Run("swipe 5 -5");
		Assert.InRange(Body.z, -1.5f, -1.4f);
	}

	[Fact]
	public void Following_moves_the_body_with_the_finger_and_stops_when_it_lifts() {
		Level.Load(1);
		Level.Run("follow");
		Level.Run("swipe 10 -20");
		// One frame at time scale 1.5 is 0.03 s.
		Assert.Equal(0.3f, Body.x, 3);
		// The finger's y drives z: -20 × 0.03 = -0.6.
		Assert.Equal(-0.6f, Body.z, 3);
		Assert.Equal(0, Level.body.rigidbody.velocity.x);
		Assert.StartsWith("sonido", AudioSource.last.name);
	}

	[Fact]
	public void Escape_quits() {
		Level.Load(1);
		Level.Run("escape");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void A_hazard_that_meets_the_player_takes_a_life_and_plays_the_fall() {
		Level.Load(1);
		var plane = Named("plane").transform;
		// A yaw of 90 turns the plane's own z axis onto +x (Turn maps (0, 0, 10) to (10, 0, 0)),
		// so from x = -5 it crosses the body at the origin.
		plane.position = new Vector3(-5, 0, 0);
		plane.rotation.eulerAngles = new Vector3(0, 90, 0);
		Level.Run("wait 0.5");
		Assert.True(plane.position.x > 0);
		Assert.Equal(1, STATICS.VIDAS);
		Assert.Equal("stepFall", Level.model.animation.playing);
		Assert.True(plane.audio.isPlaying);
		Level.Run("wait 1");
		Assert.Equal("fallSpecial", Level.model.animation.playing);
	}

	[Fact]
	public void The_shark_swallows_the_player_whatever_lives_are_left() {
		Level.Load(1);
		var shark = Named("shark");
		var sharkEat = Named("sharkEat").GetComponent<Renderer>();
		// The renderer is turned off first, so the test can see the swallow turn it back on.
		sharkEat.enabled = false;
		// At distance 1 the shark's trigger (radius 1) and the body's collider (radius 0.5)
		// overlap, since 1 < 1.5, so a single Step is enough.
		shark.transform.position = new Vector3(1, 0, 0);
		Engine.Step();
		Assert.Equal(-5, STATICS.VIDAS);
		Assert.False(GameObject.FindWithTag("Player"));
		Assert.True(sharkEat.enabled);
		Assert.Equal(0.25f, shark.animation["swallowed"].speed);
		Assert.Equal("hodie", AudioSource.last.name);
	}

	[Fact]
	public void The_spawner_sends_a_hazard_from_a_sphere_across_the_level_with_its_sound() {
		// A fixed seed makes the spawn times repeat, and the body is lifted to y = 100 so that no
		// hazard reaches it.
		UnityEngine.Random.seed = 5;
		Level.Load(1);
		Level.body.transform.position = new Vector3(0, 100, 0);
		while (!AudioSource.last && Time.time < 40)
			Engine.Step();
		Assert.InRange(Time.time, 23, 35);
		Assert.Equal("sharkSound", AudioSource.last.name);
		var shark = Named("shark").transform;
		var spawner = Named("spawner").transform;
		Assert.Contains(shark.position, Enumerable.Range(1, 10).Select(i => spawner.Find("Sphere" + i).position));
		Assert.False(Named("sharkEat").GetComponent<Renderer>().enabled);
		float x = shark.position.x;
		Level.Run("wait 0.5");
		Assert.True(System.Math.Abs(shark.position.x) < System.Math.Abs(x));
	}

	[Fact]
	public void The_timer_counts_game_time_to_the_millisecond_while_the_player_lives() {
		Level.Load(1);
		Level.Run("wait 1");
		var timer = Named("timer").GetComponent<GUIText>();
		Assert.Equal(Time.time, float.Parse(timer.text), 3);
		// Destroy only marks the body; the Step that follows removes it at the end of that frame.
		GameObject.Destroy(Level.body);
		Engine.Step();
		string shown = timer.text;
		Level.Run("wait 1");
		Assert.Equal(shown, timer.text);
	}

	[Theory]
	[InlineData(1, "Best: 12.5")]
	[InlineData(2, "Best: 40.25")]
	public void The_best_shows_the_saved_best_of_its_mode(int level, string best) {
		// Both keys are saved, so each level must show its own: max for level 1 and max2 for level
		// 2.
		PlayerPrefs.SetFloat("max", 12.5f);
		PlayerPrefs.SetFloat("max2", 40.25f);
		Level.Load(level);
		Level.Run("wait 0.1");
		Assert.Equal(best, Named("best").GetComponent<GUIText>().text);
	}

	[Theory]
	[InlineData(1, "max")]
	[InlineData(2, "max2")]
	public void Once_the_player_is_gone_the_score_shows_and_a_higher_one_is_saved_with_one_sound(int level, string key) {
		PlayerPrefs.SetFloat(key, 1);
		Level.Load(level);
		Level.Run("wait 1");
		GameObject.Destroy(Level.body);
		Engine.Step();
		// The first Step removes the body at its end, so only this second frame's scripts run
		// without a player.
		Engine.Step();
		var timer = Named("timer").GetComponent<GUIText>();
		Assert.False(timer.enabled);
		Assert.True(Named("score screen").GetComponent<GUITexture>().enabled);
		Assert.Equal("Score: " + timer.text, Named("score").GetComponent<GUIText>().text);
		Assert.Equal("Best: 1", Named("score best").GetComponent<GUIText>().text);
		Assert.Equal(float.Parse(timer.text), PlayerPrefs.GetFloat(key));
		Assert.Equal("newBest", AudioSource.last.name);
		// Clearing last shows that no second sound plays in the following half second.
		AudioSource.last = null;
		Level.Run("wait 0.5");
		Assert.Null(AudioSource.last);
	}

	[Fact]
	public void A_lower_score_leaves_the_saved_best_and_plays_no_sound() {
		// A best of 1000 cannot be beaten in half a second of play.
		PlayerPrefs.SetFloat("max", 1000);
		Level.Load(1);
		GameObject.Destroy(Level.body);
		Level.Run("wait 0.5");
		Assert.Equal(1000, PlayerPrefs.GetFloat("max"));
		Assert.False(Named("score screen").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData(1, 1.5f)]
	[InlineData(2, 3f)]
	public void Two_lives_then_the_player_explodes_at_none(int level, float timeScale) {
		Level.Load(level);
		Assert.Equal(2, STATICS.VIDAS);
		Assert.Equal(timeScale, Time.timeScale);
		var lives = Named("lives");
		Assert.Equal("vida1", lives.GetComponent<GUITexture>().texture.name);
		// num and VIDAS are set to 0 directly, to reach the last life's case without losing the
		// lives one by one.
		lives.GetComponent<vidas>().num = 0;
		STATICS.VIDAS = 0;
		Engine.Step();
		// Load took the explosion out of the scene, so finding one by name means a copy was made.
		Assert.NotNull(Named("explosion"));
		Assert.True(Named("blood").GetComponent<GUITexture>().enabled);
		Assert.False(lives.GetComponent<GUITexture>().enabled);
		Assert.Equal("hodie", AudioSource.last.name);
		Assert.False(GameObject.FindWithTag("Player"));
	}

	[Theory]
	[InlineData(1, 1.5f)]
	[InlineData(2, 2f)]
	public void The_finish_death_drops_the_model_removes_the_spawners_and_follows_it_with_the_camera(int level, float timeScale) {
		Level.Load(level);
		// With num at 1 rather than 0, zero lives lead to the drop checked here instead of the
		// explosion.
		Named("lives").GetComponent<vidas>().num = 1;
		STATICS.VIDAS = 0;
		Level.Run("wait 0.5");
		Assert.Equal(timeScale, Time.timeScale);
		Assert.Null(Named("spawner"));
		Assert.True(Level.model);
		Assert.Null(Level.model.transform.parent);
		Assert.True(Level.model.transform.position.y < 0);
		Assert.Same(Level.model.transform, GameObject.FindWithTag("MainCamera").transform.parent);
		Assert.Equal("stepFall", Level.model.animation.playing);
	}

	[Fact]
	public void Blood_covers_the_screen_and_shows_then_fades_after_a_fall() {
		Level.Load(1);
		var blood = Named("bloodSplatter").GetComponent<GUITexture>();
		Assert.Equal(800, blood.pixelInset.width);
		Assert.Equal(480, blood.pixelInset.height);
		Assert.Equal(0, blood.color.a);
		Level.model.animation.Play("stepFall");
		Engine.Step();
		Assert.InRange(blood.color.a, 0.7f, 0.75f);
		Assert.Equal("splat", AudioSource.last.name);
		Level.Run("wait 2");
		Assert.True(blood.color.a <= 0);
	}

	[Fact]
	public void The_explosion_steps_through_24_cells_at_10_frames_a_second() {
		Level.Load(1);
		Named("lives").GetComponent<vidas>().num = 0;
		STATICS.VIDAS = 0;
		Level.Run("wait 2");
		var material = Named("explosion").GetComponent<Renderer>().material;
		// At t = 3.02 s, say, (int)30.2 = 30 and 30 % 24 = 6, so the offset is 6 / 24 = 0.25.
		Assert.Equal((int)(Time.time * 10) % 24 / 24f, material.mainTextureOffset.x, 4);
		Assert.Equal(0, material.mainTextureOffset.y);
		Assert.Equal(1 / 24f, material.mainTextureScale.x);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void The_background_scrolls_with_game_time(int level) {
		Level.Load(level);
		Level.Run("wait 1");
		// The offset falls by 0.5 per game second; at t = 1.52 s, for example, it is -0.76.
		Assert.Equal(-Time.time * 0.5f, Named("background").GetComponent<Renderer>().material.mainTextureOffset.y, 4);
	}

	[Fact]
	public void Faith_shows_its_hints_and_slider_only_while_paused_and_the_slider_scales_following() {
		Level.Load(2);
		// The key is pressed by hand and a single frame stepped, so the clip is checked before it
		// can end.
		Input.Press("d");
		Engine.Step();
		Assert.Equal("attackAirHi", Level.model.animation.playing);
		var hint = Named("touch hint").GetComponent<GUIText>();
		Assert.False(hint.enabled);
		Level.Run("pause");
		Assert.True(hint.enabled);
		// slide 2 sets the value that the next drawn slider takes, and the check shows it lands in
		// hSliderValue.
		Level.Run("slide 2");
		Assert.Equal(2, movementFaith.hSliderValue);
		Level.Run("resume");
		Assert.False(hint.enabled);
		Level.Run("follow");
		float x = Body.x;
		Level.Run("swipe 10 0");
		// One frame at time scale 3 is 0.06 s.
		Assert.Equal(x + 10 * 2 * 0.06f, Body.x, 3);
	}

	// Level 3

	[Fact]
	public void The_tarantula_dashes_in_the_x_y_plane_without_sound_and_follows_the_finger_mirrored() {
		Level.Load(3);
		Level.Run("d");
		Assert.InRange(Body.x, -1.55f, -1.4f);
		Assert.Null(AudioSource.last);
		Level.Run("follow");
		float x = Body.x;
		Level.Run("swipe 10 0");
		// Mirrored: a finger moving by +10 sends the body -10 × 0.02 = -0.2 in x, one frame at
		// time scale 1.
		Assert.Equal(x - 10 * 0.02f, Body.x, 3);
	}

	[Fact]
	public void The_spawner_raises_holes_to_a_middle_sphere_and_drops_the_shark_on_a_sphere_with_its_sound() {
		UnityEngine.Random.seed = 1;
		Level.Load(3);
		var spawner = Named("spawner").transform;
		// The spheres stand at y = 2, 4, … 16; Skip(2).Take(5) below keeps spheres 3 to 7, at y =
		// 6 to 14.
		var spheres = Enumerable.Range(1, 8).Select(i => spawner.Find("Sphere" + i).position).ToList();
		Level.Run("wait 60");
		Assert.Contains(Named("shark").transform.position, spheres);
		Assert.Equal("sharkSound", AudioSource.last.name);
		var holeHeights = new[] { "hole1", "hole2" }.Select(n => Named(n).transform.position.y).ToList();
		// Holes start at y = 30, so the absence of 30 means both have been raised.
		Assert.DoesNotContain(30f, holeHeights);
		Assert.All(holeHeights, y => Assert.Contains(y, spheres.Skip(2).Take(5).Select(p => p.y)));
	}

	[Fact]
	public void A_hole_puts_the_player_back_at_its_respawn() {
		Level.Load(3);
		// On the hole's centre the body lies well within 3 + 0.5 of the hole's trigger.
		Level.body.transform.position = Named("hole1").transform.position;
		Engine.Step();
		Assert.Equal(Named("hole1").GetComponent<@return>().respawn, Body);
	}

	[Fact]
	public void The_shadow_follows_the_player_in_x_and_y_and_goes_with_it() {
		Level.Load(3);
		Level.Run("d");
		var shadow = Named("shadow").transform;
		Assert.Equal(new Vector3(Body.x, Body.y, 5), shadow.position);
		GameObject.Destroy(Level.body);
		Level.Run("wait 0.1");
		Assert.False(shadow);
	}

	[Fact]
	public void The_tarantula_greets_then_jumps_once_when_the_cue_reaches_five() {
		Level.Load(3);
		var animation = Level.model.animation;
		Assert.Equal("entry", animation.playing);
		Level.Run("wait 1.5");
		Assert.Equal("appealHi", animation.playing);
		Level.Run("wait 1");
		Assert.Equal("wait", animation.playing);
		Level.Run("cue");
		Assert.False(Named("dialog"));
		Assert.Equal("jumpSquat", animation.playing);
		// The jump gives a y velocity of 16, and with gravity off nothing lowers it, as the check
		// 2 s later shows.
		Assert.Equal(16, Level.body.rigidbody.velocity.y, 3);
		Level.Run("wait 2");
		Assert.Equal(16, Level.body.rigidbody.velocity.y, 3);
		Assert.Equal("fall", animation.playing);
	}
}
