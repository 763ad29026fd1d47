/*
 * Drives the race scenes to their end and to their pause. Start builds a level and runs its
 * countdown, and Crash drops an enemy car onto the car; the tests then check the best score saved
 * under each mode's key, the stopped rig, the crash text and which scene loads afterwards. The
 * pause tests press Escape and check that Time.timeScale and the mode's driving behaviours go off
 * and back on, and what the pause buttons do. The tests share the partial class's rig and car
 * fields, so Start or Race must run before anything reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The end of a race (konec) and its pause (back), in the race scenes.
public partial class RaceTests
{
	/// <summary>
	/// Sets the static choice and the saved nomur key to the same level before the scene is built.
	/// </summary>
	void Start(int level)
	{
		menu_vibora.nomerurovna = level;
		PlayerPrefs.SetInt("nomur", level);
		Race(level);
		Countdown();
		Frames(10);  // the drunk car is still off the walls
	}

	// An enemy car put where the car is.
	void Crash()
	{
		// On a rig without spawn_enemy the ?. yields null and the ?? falls back to spawn_e3pnemy's
		// enemy car.
		Transform enemy = rig.GetComponent<spawn_enemy>()?.enemy_car ?? rig.GetComponent<spawn_e3pnemy>().enemy_car;
		// Subtracting child 1's local offset puts that child exactly on the car's position, so
		// their boxes overlap in the next frame.
		Object.Instantiate(enemy, Car - enemy.GetChild(1).localPosition, Quaternion.identity);
		Engine.Frame();
	}

	[Fact]
	public void Crash_saves_the_best_score_stops_the_car_and_goes_back_to_the_menu()
	{
		Start(2);
		Crash();
		int score = go_car.score;
		Assert.True(score > 0);
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
		Assert.False(rig.GetComponent<go_car>().enabled || rig.GetComponent<back>().enabled);
		// After the crash, child 3 of the car must rise more than 1 and move more than 0.5 in z
		// within 30 frames, while the rig stays put.
		Vector3 rigAt = rig.transform.position, cube = car.transform.GetChild(3).position;
		Frames(30);
		Assert.Equal(rigAt, rig.transform.position);
		Assert.True(car.transform.GetChild(3).position.y > cube.y + 1);
		Assert.True(car.transform.GetChild(3).position.z > cube.z + 0.5f);
		Assert.Equal(7, Object.FindObjectsOfType<Rigidbody>().Count(r => r.transform.parent.name == "body"));  // the enemy's
		Assert.Equal(new[] { score.ToString(), "You score" }, GUI.texts);
		// After the 30 frames above plus 140 more the level is still 2. By 15 frames later scene 0
		// has loaded and the static score is back at 0.
		Frames(140);
		Assert.Equal(2, Application.loadedLevel);
		Frames(15);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, go_car.score);
	}

	[Theory]
	[InlineData(3, "score2")]
	[InlineData(4, "score3")]
	[InlineData(5, "score4")]
	public void Crash_saves_each_modes_best_score_under_its_own_key(int level, string key)
	{
		Start(level);
		Crash();
		// Level 5 keeps its score in go_car_pianica, and the other races keep theirs in go_car.
		int score = level == 5 ? go_car_pianica.score : go_car.score;
		Assert.True(score > 0);
		Assert.Equal(score, PlayerPrefs.GetInt(key));
		// Of the four score keys, only the mode's own key may exist.
		Assert.Equal(new[] { key }, new[] { "score", "score2", "score3", "score4" }.Where(PlayerPrefs.HasKey));
	}

	[Fact]
	public void Crash_in_Russian_keeps_a_higher_best_score()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		PlayerPrefs.SetInt("score", 100000);
		Start(2);
		Crash();
		Assert.Equal(100000, PlayerPrefs.GetInt("score"));
		Assert.Equal("Вы набрали", GUI.texts[1]);
	}

	[Theory]
	[InlineData(19, 6)]
	[InlineData(20, 0)]
	public void Every_tenth_game_from_the_20th_asks_for_a_rating(int gamesBefore, int level)
	{
		// With 19 games counted before, this race is the 20th, and scene 6 loads after 185 frames.
		// With 20 before, the menu loads.
		PlayerPrefs.SetInt("sigrano_raz", gamesBefore);
		Start(2);
		Crash();
		Frames(185);
		Assert.Equal(level, Application.loadedLevel);
	}

	/// <summary>
	/// Each mode's driving pair: level 5 has its own pair, level 4 swaps in the three-lane turning,
	/// and the other levels use povorot_car.
	/// </summary>
	Behaviour[] Driving(int level) => level == 5
		? new Behaviour[] { rig.GetComponent<go_car_pianica>(), rig.GetComponent<povorot_cpianiy>() }
		: new Behaviour[] { rig.GetComponent<go_car>(), level == 4 ? rig.GetComponent<povorot_car_3polosi>() : rig.GetComponent<povorot_car>() };

	[Theory]
	[InlineData(2)]
	[InlineData(4)]
	[InlineData(5)]
	public void Escape_pauses_the_modes_driving_and_resumes_it(int level)
	{
		Start(level);
		Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.All(Driving(level), b => Assert.False(b.enabled));
		Assert.NotNull(GameObject.Find("knopkip"));
		// With timeScale at 0 the rig must not move over 30 frames.
		Vector3 rigAt = rig.transform.position;
		Frames(30);
		Assert.Equal(rigAt, rig.transform.position);
		Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.All(Driving(level), b => Assert.True(b.enabled));
		Assert.Null(GameObject.Find("knopkip"));
	}

	[Fact]
	public void Continue_in_the_countdown_leaves_the_start_to_it()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		PlayerPrefs.SetInt("nomur", 2);
		Race(2);
		// Escape comes 60 frames into the 185-frame countdown.
		Frames(60);
		Key(KeyCode.Escape);
		Assert.Equal("Продолжить", GameObject.Find("knopka1").transform.GetChild(0).GetComponent<TextMesh>().text);
		Frames(300);
		Click(rig.GetComponent<Camera>(), "knopka1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(rig.GetComponent<go_car>().enabled);
		Assert.True(rig.GetComponent<povorot_car>().enabled);
		// The 300 paused frames don't count: 150 more frames, short of a full countdown, are
		// enough for driving to start.
		Frames(150);
		Assert.True(rig.GetComponent<go_car>().enabled);
	}

	[Fact]
	public void Menu_in_the_pause_resets_the_scores_and_loads_the_menu()
	{
		Start(2);
		Key(KeyCode.Escape);
		Click(rig.GetComponent<Camera>(), "knopka2");
		Assert.Equal((0, 0, 1f), (Application.loadedLevel, go_car.score, Time.timeScale));
	}
}
