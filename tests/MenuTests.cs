/*
 * Builds the menu scene by hand, with two cameras 100 units apart and buttons in front of each,
 * and the options scene with nine tagged arrow buttons. The tests drive these scenes through
 * Host's clicks, drags and Escape presses. Animators get their transitions and clip lengths here,
 * so a state changes only when the script sets the named bool. The tests check the shown texts and
 * materials, which camera is on, and which URL or scene opens. They also check what reaches the
 * PlayerPrefs file; reassigning PlayerPrefs.path reloads that file and drops anything that was not
 * saved.
 */
using UnityEngine;
using Xunit;

// Scene 0, the main menu (menu, menu_vibora), and scene 1, the options (menu_control, backto_menu_options).
public class MenuTests : Host
{
	/// <summary>
	/// The store link expected from Rate and embedded in the share link.
	/// </summary>
	const string Store = "https://play.google.com/store/apps/details?id=com.example.squareracing";
	menu m;
	menu_vibora picker;

	/// <summary>
	/// The menu camera looks at x 0, while cam2 looks at x 100 and starts off. Each button is a 1×1
	/// box, so a click at its centre hits it through the active camera.
	/// </summary>
	void Menu()
	{
		Application.loadedLevel = 0;
		m = Scenes.Obj("menu").AddComponent<menu>();
		m.cam = NewCamera("Main Camera", 0);
		m.cam2 = NewCamera("cam2", 100);
		m.cam2.enabled = false;
		m.vk = Button("Button_Vk", 102, -2);
		m.fb = Button("Button_Fb", 102, -4);
		Scenes.Fill(m);
		m.anim_start_3d.Transition("start", "Start");
		// The Start state lasts 0.5 s, which is 30 frames, then returns to Idle.
		m.anim_start_3d.Clip("Start", 0.5f, "Idle");
		m.options.Transition("options", "Options");
		m.exit.Transition("exit", "Exit");
		for (int i = 1; i <= 4; i++) Scenes.Obj("Text_score" + i).AddComponent<TextMesh>();
		Button("Button_Options", -2, 0);
		Button("Button_Rate", 0, 0);
		Button("Button_start_3d", 2, 0);
		Button("Button_Levelstart", 100, -2);
		Button("Button_back", 98, -2);
		// The two picker boxes are tagged viborurovna and viborstila. The strips they move sit at
		// the same x and y, 10 units back.
		Button("levels", 100, 2, "viborurovna");
		Button("styles", 100, 4, "viborstila");
		picker = Scenes.Obj("level strip", null, 100, 2, -10).AddComponent<menu_vibora>();
		picker.cam = m.cam2;
		picker.stil = Scenes.Obj("style strip", null, 100, 4, -10).transform;
		Engine.Frame();
	}

	// A touch that drags over the named picker by dx pixels in one frame.
	void Drag(string over, float dx)
	{
		// The mouse sits over the picker, so the touch's sideways delta goes to that strip.
		Input.mousePosition = m.cam2.WorldToScreenPoint(GameObject.Find(over).transform.position);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	[Fact]
	public void Start_shows_best_scores_and_cuts_car_style()
	{
		PlayerPrefs.SetInt("score", 10);
		PlayerPrefs.SetInt("score2", 20);
		PlayerPrefs.SetInt("score3", 30);
		PlayerPrefs.SetInt("score4", 40);
		// A car style of 9 is out of range; the menu is expected to store 7 and show cubes7.
		PlayerPrefs.SetInt("nomcub", 9);
		Menu();
		for (int i = 1; i <= 4; i++)
			Assert.Equal((10 * i).ToString(), GameObject.Find("Text_score" + i).GetComponent<TextMesh>().text);
		Assert.Equal(7, PlayerPrefs.GetInt("nomcub"));
		Assert.Equal("cubes7", m.button6.GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void Start_after_a_race_shared_and_in_Russian()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		PlayerPrefs.SetInt("perehod1", 1);
		menu.posleigri = true;
		Menu();
		Assert.Equal("Играть", m.go1.text);
		Assert.False(m.fb.activeSelf);
		Assert.False(m.closer.activeSelf);
		Assert.True(m.cam2.enabled && !m.cam.enabled);
	}

	[Fact]
	public void Buttons_switch_cameras_rate_once_and_open_options()
	{
		Menu();
		Click(m.cam, "Button_start_3d");
		Engine.Frame();
		Assert.True(m.cam2.enabled && !m.cam.enabled);
		// Waits out the 30-frame Start clip before going back.
		Frames(30);
		Click(m.cam2, "Button_back");
		Assert.True(m.cam.enabled && !m.cam2.enabled);
		Click(m.cam, "Button_Rate");
		// The store link opens only once, after 120 frames.
		Frames(120);
		Assert.Equal(new[] { Store }, Application.openedURLs);
		Click(m.cam, "Button_Options");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Escape_goes_back_then_quits()
	{
		menu.posleigri = true;
		Menu();
		Key(KeyCode.Escape);
		Assert.True(m.cam.enabled && !Application.quit);
		Key(KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Fact]
	public void Share_opens_the_link_and_uncovers_the_level_a_second_later()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		menu.posleigri = true;
		Menu();
		// Share is clicked through cam2; its link embeds the store link and the Russian texts.
		Click(m.cam2, "Button_Vk");
		Assert.Equal(new[] { "http://m.vk.com/share.php?url=" + Store + "&title=Square Racing | Тетрис гонки"
			+ "&description=Квадратные гонки с новой графикой и разнообразными режимами. На андроид.&image=https://images.example/square_racing_icon.png" },
			Application.openedURLs);
		// At 50 frames the cover is still up and perehod1 is unset. Within 15 more frames the
		// cover hides and perehod1 has been saved to the file.
		Frames(50);
		Assert.True(m.closer.activeSelf);
		Assert.False(PlayerPrefs.HasKey("perehod1"));
		Frames(15);
		Assert.False(m.closer.activeSelf);
		PlayerPrefs.path = PlayerPrefs.path;  // read back what was saved
		Assert.Equal(1, PlayerPrefs.GetInt("perehod1"));
	}

	[Fact]
	public void Level_strip_stops_at_its_ends_and_snaps_to_the_nearest_level()
	{
		Menu();
		Drag("levels", -1000);
		// Level z runs from -10 (level 2) to -20.8 in steps of 2.7, so z = -10 - 2.7 × (level -
		// 2). A 1000-pixel drag either way stops at an end.
		Assert.Equal(-20.8f, picker.transform.position.z, 3);
		Drag("levels", 1000);
		Assert.Equal(-10f, picker.transform.position.z, 3);
		Drag("levels", -100);
		Frames(60);
		// A 100-pixel drag leaves the strip between stops. After 60 frames it snaps to -12.7,
		// which is level 3.
		Assert.Equal(-12.7f, picker.transform.position.z, 3);
		Assert.Equal(3, menu_vibora.nomerurovna);
	}

	[Fact]
	public void Strips_start_at_the_saved_choice_and_a_style_let_go_is_kept()
	{
		PlayerPrefs.SetInt("nomur", 4);
		PlayerPrefs.SetInt("nostil", 5);
		Menu();
		// Saved level 4 gives -10 - 2.7 × 2 = -15.4. Style z is -10 - 1.05 × (style - 1), so style
		// 5 gives -14.2.
		Assert.Equal(-15.4f, picker.transform.position.z, 3);
		Assert.Equal(-14.2f, picker.stil.position.z, 3);
		Drag("styles", -220);
		Frames(60);
		// A 220-pixel drag to the left, once let go, snaps to -12.1, which is style 3, and that
		// style is saved at once.
		Assert.Equal(-12.1f, picker.stil.position.z, 3);
		Assert.Equal(3, menu_vibora.graphicstyle);
		Assert.Equal(3, PlayerPrefs.GetInt("nostil"));
	}

	[Fact]
	public void Level_start_loads_the_chosen_level_but_not_the_coming_one()
	{
		menu.posleigri = true;
		Menu();
		// At the last stop, -20.8, Levelstart loads nothing. At -12.7 it shows LOADING..., loads 3
		// and saves nomur to disk.
		picker.transform.position = new Vector3(100, 2, -20.8f);
		Engine.Frame();
		Click(m.cam2, "Button_Levelstart");
		Assert.Equal(0, Application.loadedLevel);
		picker.transform.position = new Vector3(100, 2, -12.7f);
		Engine.Frame();
		Click(m.cam2, "Button_Levelstart");
		Assert.Contains("LOADING...", GUI.texts);
		Assert.Equal(3, Application.loadedLevel);
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(3, PlayerPrefs.GetInt("nomur"));
	}

	menu_control o;

	/// <summary>
	/// The nine options buttons sit at x -8 to 8, two apart, each tagged with its own name and seen
	/// by the Main Camera.
	/// </summary>
	void Options()
	{
		Application.loadedLevel = 1;
		NewCamera("Main Camera", 0);
		Scenes.Obj("starting_speed").AddComponent<TextMesh>();
		o = Scenes.Fill(Scenes.Obj("options").AddComponent<menu_control>());
		o.anim_ok.Transition("ok", "Ok");
		string[] tags = { "ok", "strelka1", "strelka11", "strelka2", "strelka22", "strelka3", "strelka33", "strelka4", "strelka44" };
		for (int i = 0; i < tags.Length; i++) Button(tags[i], 2 * i - 8, 0, tags[i]);
		Scenes.Obj("back").AddComponent<backto_menu_options>();
		Engine.Frame();
	}

	/// <summary>
	/// Camera.main is the enabled camera tagged MainCamera.
	/// </summary>
	void Press(string arrow) => Click(Camera.main, arrow);
	string Material(Transform t) => t.GetComponent<Renderer>().material.name;
	string Speed => GameObject.Find("starting_speed").GetComponent<TextMesh>().text;

	[Fact]
	public void Arrows_step_each_setting_show_it_and_stop_at_the_low_ends()
	{
		Options();
		// Doubled-digit arrows step a setting up and single-digit arrows step it down. The low
		// ends are 0 for cubes and backgrounds and 1 for speed.
		Press("strelka11");
		Assert.Equal("cubes1", Material(o.kub7));
		Press("strelka1");
		Press("strelka1");
		Assert.Equal("cubes0", Material(o.kub1));
		Press("strelka22");
		Assert.Equal("phones1", Material(o.doroga));
		Press("strelka2");
		Assert.Equal("phones0", Material(o.doroga));
		Press("strelka33");
		Assert.Equal("2", Speed);
		Press("strelka3");
		Press("strelka3");
		Assert.Equal("1", Speed);
		Press("strelka44");
		// Controls switch between palcem (0) and knopkami (1), stored under upravlenie.
		Assert.Equal("knopkami", Material(o.count_control));
		Assert.Equal(1, PlayerPrefs.GetInt("upravlenie"));
		Press("strelka4");
		Assert.Equal("palcem", Material(o.count_control));
		Assert.Equal((0, 0, 1, 0), (PlayerPrefs.GetInt("nomcub"), PlayerPrefs.GetInt("nomephone"), PlayerPrefs.GetInt("starting_speed"), PlayerPrefs.GetInt("upravlenie")));
	}

	[Fact]
	public void Arrows_stop_at_the_high_ends()
	{
		PlayerPrefs.SetInt("nomcub", 7);
		PlayerPrefs.SetInt("starting_speed", 15);
		Options();
		// The high ends: 7 for cubes and 15 for speed.
		Press("strelka11");
		Press("strelka33");
		Assert.Equal("cubes7", Material(o.kub1));
		Assert.Equal("15", Speed);
	}

	[Fact]
	public void Ok_saves_the_settings_and_loads_the_menu()
	{
		Options();
		Press("strelka33");
		Press("ok");
		// One more frame lets the Ok state take effect; then scene 0 is loaded and speed 2 is on
		// disk.
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(2, PlayerPrefs.GetInt("starting_speed"));
	}

	[Fact]
	public void Escape_leaves_the_options()
	{
		Options();
		Key(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
	}
}
