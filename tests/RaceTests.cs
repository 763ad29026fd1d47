/*
 * Plays the race scenes through Scenes.Race. The rig holds the driving, turning and spawning
 * behaviours, and the car is found by name. The countdown must pass before the car drives. The
 * input helpers set touches or hold the mouse for a number of frames and then clear them, so later
 * frames see no input. The tests check lanes, speed and score per second, where enemies appear and
 * when they go, and the drunk car's drift and stop. They also check the materials, side objects
 * and lights that each graphic style lays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Scenes 2 to 5, the races, built by the example's scene code.
public partial class RaceTests : Host
{
	/// <summary>
	/// Set by Race; every race and crash test reads them afterwards.
	/// </summary>
	GameObject rig, car;
	Vector3 Car => car.transform.position;

	void Race(int level)
	{
		rig = Scenes.Race(level);
		car = GameObject.Find("car");
	}

	static void Countdown() => Frames(185);  // its 3 s clip, then driving starts
	static Collider[] Enemies() => Object.FindObjectsOfType<Collider>().Where(c => c.tag == "enemy").ToArray();

	/// <summary>
	/// Touches persist across frames until reset, so they are cleared after the given count.
	/// </summary>
	static void Touching(TouchPhase phase, float dx, int frames)
	{
		Input.touches = new[] { new Touch { phase = phase, deltaPosition = new Vector2(dx, 0) } };
		Frames(frames);
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// The screen x decides which half is pressed; y is fixed at 900.
	/// </summary>
	static void Hold(float screenX, int frames)
	{
		Input.mousePosition = new Vector3(screenX, 900, 0);
		Input.mouseHeld = true;
		Frames(frames);
		Input.mouseHeld = false;
	}

	[Fact]
	public void Countdown_starts_driving_when_it_reaches_New_State()
	{
		Race(2);
		// At 170 frames driving is still off. By 185 frames otchet is gone, and 5 frames later the
		// rig has moved toward -x.
		Frames(170);
		Assert.False(rig.GetComponent<go_car>().enabled);
		Assert.Null(GameObject.Find("strelkaL"));  // swipe control
		Frames(15);
		Assert.Null(GameObject.Find("otchet"));
		Frames(5);
		Assert.True(rig.transform.position.x < 0);
	}

	[Fact]
	public void Countdown_in_drunk_mode_with_buttons()
	{
		PlayerPrefs.SetInt("upravlenie", 1);
		Race(5);
		Countdown();
		Assert.True(rig.GetComponent<go_car_pianica>().enabled && rig.GetComponent<povorot_cpianiy>().enabled);
		Assert.NotNull(GameObject.Find("strelkaL"));
	}

	[Fact]
	public void Classic_race_moves_rig_and_car_together_and_scores_by_the_shown_speed()
	{
		PlayerPrefs.SetInt("starting_speed", 3);
		Race(2);
		Countdown();
		rig.GetComponent<spawn_enemy>().enabled = false;
		float rigX = rig.transform.position.x, carX = Car.x;
		int score = go_car.score;
		Frames(60);
		// At shown speed 3, rig and car cover 7 units in 60 frames and the score grows by 36.
		// After 1000 more frames the shown speed is 4.
		Assert.Equal(-7f, rig.transform.position.x - rigX, 2);
		Assert.Equal(-7f, Car.x - carX, 2);
		Assert.Equal(36, go_car.score - score);
		Assert.Equal(new[] { "X3", go_car.score.ToString() }, GUI.texts);
		Frames(1000);
		Assert.Equal("X4", GUI.texts[0]);
	}

	[Fact]
	public void Buttons_move_the_car_to_the_pressed_half()
	{
		PlayerPrefs.SetInt("upravlenie", 1);
		Race(3);
		Hold(100, 30);
		// Screen x 100 puts the car in lane z -1.68, and x 1000 puts it in lane 0.5.
		Assert.Equal(-1.68f, Car.z, 3);
		Hold(1000, 30);
		Assert.Equal(0.5f, Car.z, 3);
	}

	[Fact]
	public void Swipes_change_lane_only_past_the_sensitivity()
	{
		Race(2);
		// Eight frames of -10 change lane. Five frames of +10 don't, yet one more +10 frame
		// afterwards does, so the test expects the drag to add up until it passes the sensitivity.
		Touching(TouchPhase.Moved, -10, 8);
		Frames(20);
		Assert.Equal(-1.68f, Car.z, 3);
		Touching(TouchPhase.Moved, 10, 5);
		Frames(20);
		Assert.Equal(-1.68f, Car.z, 3);
		Touching(TouchPhase.Moved, 10, 1);
		Frames(20);
		Assert.Equal(0.5f, Car.z, 3);
	}

	[Fact]
	public void Enemies_come_7_apart_ahead_of_the_rig_and_go_after_15_s()
	{
		Race(2);
		GameObject.Find("trigger").SetActive(false);
		Countdown();
		Frames(240);
		Collider[] enemies = Enemies();
		Assert.NotEmpty(enemies);
		foreach (Collider e in enemies)
		{
			float x = e.transform.parent.position.x;
			// Spawn points lie on x = -47 - 7k, such as -54 or -61, all further toward -x than the
			// rig.
			Assert.Equal(0, (x + 47) % 7, 3);
			Assert.True(x < rig.transform.position.x);
			Assert.Contains(e.transform.position.z, new[] { 0.5f, -1.68f });
		}
		Frames(15 * 60);
		// A destroyed object compares false, so every enemy seen here must be gone 15 s later.
		Assert.All(enemies, e => Assert.False(e));
	}

	[Fact]
	public void Three_lanes_taps_move_one_lane_never_past_the_edge()
	{
		PlayerPrefs.SetInt("upravlenie", 1);
		Race(4);
		// The lanes are -3.2, -0.6 and 2. Each tap moves one lane toward the tapped half, so the
		// second right tap and the third left tap stay at the edge.
		foreach (var (x, z) in new[] { (1000f, 2f), (1000f, 2f), (100f, -0.6f), (100f, -3.2f), (100f, -3.2f), (1000f, -0.6f) })
		{
			Input.mousePosition = new Vector3(x, 900, 0);
			Touching(TouchPhase.Began, 0, 1);
			Touching(TouchPhase.Ended, 0, 1);
			Frames(30);
			Assert.Equal(z, Car.z, 3);
		}
	}

	[Fact]
	public void Three_lanes_swipes_move_one_lane_never_past_the_edge()
	{
		Race(4);
		foreach (var (dx, z) in new[] { (10f, 2f), (10f, 2f), (-10f, -0.6f), (-10f, -3.2f), (-10f, -3.2f), (10f, -0.6f) })
		{
			Touching(TouchPhase.Moved, dx, 5);
			Touching(TouchPhase.Ended, 0, 1);
			Frames(30);
			Assert.Equal(z, Car.z, 3);
		}
	}

	[Fact]
	public void Three_lanes_enemies_come_only_in_the_lanes()
	{
		// A fixed seed and top speed 15 make 20 s of spawns, expected to cover all three lanes and
		// nothing else.
		Random.InitState(7);
		PlayerPrefs.SetInt("starting_speed", 15);
		Race(4);
		GameObject.Find("trigger").SetActive(false);
		Countdown();
		var lanes = new HashSet<float>();
		for (int i = 0; i < 20; i++)
		{
			Frames(60);
			foreach (Collider e in Enemies()) lanes.Add(e.transform.position.z);
		}
		Assert.Equal(new[] { -3.2f, -0.6f, 2f }, lanes.OrderBy(z => z));
	}

	[Fact]
	public void Drunk_car_drifts_turns_on_a_press_and_stops_at_the_wall()
	{
		PlayerPrefs.SetInt("upravlenie", 1);
		menu_vibora.nomerurovna = 5;
		Race(5);
		Countdown();
		// The car drifts toward +z by itself and turns toward -z while the left half is held.
		// Within 120 frames it reaches a wall, where both drunk behaviours switch off and the car
		// stays still.
		float z = Car.z;
		Frames(10);
		Assert.True(Car.z > z);
		z = Car.z;
		Hold(100, 10);
		Assert.True(Car.z < z);
		Frames(120);
		Assert.False(rig.GetComponent<go_car_pianica>().enabled || rig.GetComponent<povorot_cpianiy>().enabled);
		Vector3 stopped = Car;
		Frames(30);
		Assert.Equal(stopped, Car);
	}

	[Fact]
	public void Drunk_car_turns_on_a_swipe()
	{
		Race(5);
		Countdown();
		Touching(TouchPhase.Moved, -10, 1);
		float z = Car.z;
		Frames(10);
		Assert.True(Car.z < z);
	}

	static string Material(Transform t) => t.GetComponent<Renderer>().material.name;
	/// <summary>
	/// Distinct material names of every renderer with the given name.
	/// </summary>
	static IEnumerable<string> Materials(string name) => Object.FindObjectsOfType<Renderer>().Where(r => r.name == name).Select(r => r.material.name).Distinct();

	objeckti_po_bokam SideObjects()
	{
		var sides = Scenes.Fill(rig.AddComponent<objeckti_po_bokam>(), prefabs: true);
		sides.levo = -3;
		sides.pravo = 3;
		sides.speredi = 30;
		return sides;
	}

	[Fact]
	public void Style_1_lays_the_saved_background_and_car_materials()
	{
		// Style 1 uses the saved nomcub 2 and nomephone 3: the asphalt gets phones3, and the
		// lines, digits and both cars get cubes2. It makes no light and places no clones over 150
		// frames of driving.
		PlayerPrefs.SetInt("nomcub", 2);
		PlayerPrefs.SetInt("nomephone", 3);
		PlayerPrefs.SetInt("nostil", 1);
		Race(2);
		SideObjects();
		Engine.Frame();
		Assert.Equal(new[] { "phones3" }, Materials("asphalt"));
		Assert.Equal(new[] { "cubes2" }, Materials("lines"));
		Assert.Equal(new[] { "cubes2" }, Materials("digit0"));
		Assert.Equal("cubes2", Material(rig.GetComponent<spawn_enemy>().enemy_car2.GetChild(0).GetChild(6)));
		Assert.Equal("cubes2", Material(car.transform.GetChild(6)));
		Assert.Null(GameObject.Find("light"));
		Countdown();
		Frames(150);
		Assert.DoesNotContain(Object.FindObjectsOfType<Renderer>(), r => r.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void Style_4_lays_its_own_road_materials_and_light()
	{
		menu_vibora.graphicstyle = 4;
		Race(4);
		Engine.Frame();
		// Style 4 lays 144 style4 road pieces instead of asphalt, puts style4 on the digits and
		// the enemy and style44 on the car, and adds a light but no snow.
		Assert.Equal(144, Object.FindObjectsOfType<Transform>().Count(t => t.name == "style4(Clone)"));
		Assert.Empty(Materials("asphalt"));
		Assert.Equal(new[] { "style4" }, Materials("digit2"));
		Assert.Equal("style4", Material(rig.GetComponent<spawn_e3pnemy>().enemy_car.GetChild(0).GetChild(0)));
		Assert.Equal("style44", Material(car.transform.GetChild(0)));
		Assert.NotNull(GameObject.Find("light"));
		Assert.Null(GameObject.Find("sneg"));
	}

	[Theory]
	[InlineData(3, "as")]
	[InlineData(5, "sn")]
	public void Asphalt_and_snow_line_the_road_and_snow_lights_it(int style, string sideObject)
	{
		menu_vibora.graphicstyle = style;
		PlayerPrefs.SetInt("nostil", style);
		// A fixed seed so that side objects appear within 9 s of driving. Style 3 spawns only
		// names starting with as, and style 5 only sn; style 5 also adds snow and a light at
		// intensity 1 instead of 0.5.
		Random.InitState(3);
		Race(2);
		SideObjects();
		Countdown();
		Frames(540);
		Renderer[] sides = Object.FindObjectsOfType<Renderer>().Where(r => r.name.EndsWith("(Clone)") && !r.name.StartsWith("style")).ToArray();
		Assert.NotEmpty(sides);
		Assert.All(sides, r => Assert.StartsWith(sideObject, r.name));
		Assert.Equal(style == 5, GameObject.Find("sneg") != null);
		Assert.Equal(style == 5 ? 1f : 0.5f, GameObject.Find("light").GetComponent<Light>().intensity);
	}

	[Fact]
	public void Snow_run_moves_the_snow_ahead_once_past_each_speed()
	{
		PlayerPrefs.SetInt("starting_speed", 9);
		// A standalone rig turned (90, 270, 0), driven by go_car_1lvl at starting speed 9.
		GameObject run = Scenes.Obj("rig");
		run.transform.localEulerAngles = new Vector3(90, 270, 0);
		var go = run.AddComponent<go_car_1lvl>();
		go.car = Scenes.Obj("car").transform;
		go.sneg = Scenes.Obj("sneg").transform;
		(float, string) Ahead()  // how far ahead of the rig the snow moves next, at what shown speed
		{
			// Runs up to 6000 frames until the snow's x changes. It then returns the gap from rig
			// to snow, rounded to 3 places, and the HUD's first text.
			for (int i = 0; i < 6000; i++)
			{
				float rigX = run.transform.position.x, snowX = go.sneg.position.x;
				Engine.Frame();
				if (go.sneg.position.x != snowX) return ((float)System.Math.Round(rigX - go.sneg.position.x, 3), GUI.texts[0]);
			}
			return (0, "none");
		}
		// The snow jumps 26 ahead at X9, 7 at X10 and 10 at X15, then not again within 6000
		// frames.
		Assert.Equal((26f, "X9"), Ahead());
		Assert.Equal((7f, "X10"), Ahead());
		Assert.Equal((10f, "X15"), Ahead());
		Assert.Equal((0f, "none"), Ahead());
	}
}
