/*
 * Runs a 3D main menu. On start it switches text meshes to Russian when that is the system
 * language, applies saved road and button materials and best scores from PlayerPrefs, and picks
 * which of two cameras is active. Each frame it casts a ray from the active camera through the
 * mouse position, and on click the name of the hit collider decides the action: set an animator
 * bool, load a scene, or open a page. The animator bools are cleared every frame, and Update acts
 * once an animator reaches a named state.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	Touch touch;
	public Animator anim_start_3d, options, exit;
	public Transform doroga, doroga2;
	public Transform button1, button2, button3, button4, button5, button6;
	public TextMesh go1, options1, rate1, start1, back1, n1, n2, n3, n4, n5, n6, n7, n8;
	public GameObject vk, fb;
	public TextMesh s1, s2, s3, s4, s5, share;
	public Material[] phones;
	public Material[] cubes;
	/// <summary>
	/// Static, so it keeps its value across scene loads; it is set true when a level is launched,
	/// and Start then opens on the second camera.
	/// </summary>
	public static bool posleigri;
	bool opens;
	public Camera cam, cam2;
	bool perehod;
	public GameObject closer;
	bool gon;
	void Start() {
		if (Application.systemLanguage.ToString() == "Russian") {
			fb.SetActive(false);
			vk.SetActive(true);
			go1.text = "Играть";
			options1.text = "Настройки";
			rate1.text = "Оцените игру";
			start1.text = "Поехали";
			back1.text = "Назад";
			n1.text = "Классический 2D";
			n2.text = "Классический 3D";
			n3.text = "3 Полосы";
			n4.text = "Пьяный водитель";
			n5.characterSize = 0.04f;
			n6.characterSize = 0.04f;
			n5.text = "Чтоб открыть уровень,";
			n6.text = "нажми";
			n7.text = "Танки";
			n8.text = "Уровень скоро выйдет";
			s1.text = "Стандарт";
			s2.text = "Бумага";
			s3.text = "Асфальт";
			s4.text = "Неон";
			s5.text = "Снег";
			share.characterSize = 0.025f;
			share.text = "Поделиться:";                 
		}

		// Once Update has saved perehod1 as 1 after a share click, closer stays hidden on every
		// later visit.
		if (PlayerPrefs.GetInt("perehod1") == 1) {
			closer.SetActive(false);
			opens = true;
		}
		if (posleigri) { cam.enabled = false; cam2.enabled = true; }
		// Caps the saved index at 7 before it indexes cubes below.
		if (PlayerPrefs.GetInt("nomcub") > 7) { 

			PlayerPrefs.SetInt("nomcub", 7);
		}
		doroga.GetComponent<Renderer> ().material = phones [PlayerPrefs.GetInt ("nomephone")];
		doroga2.GetComponent<Renderer> ().material = phones [PlayerPrefs.GetInt ("nomephone")];
		button1.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		button2.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		button3.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		button4.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		button5.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		button6.GetComponent<Renderer> ().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		GameObject.Find ("Text_score1").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("score").ToString ();
		GameObject.Find ("Text_score2").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("score2").ToString ();
		GameObject.Find ("Text_score3").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("score3").ToString ();
		GameObject.Find ("Text_score4").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("score4").ToString ();
	}

	/// <summary>
	/// Never reset, so after the first countdown ends, a later share click completes on the next
	/// frame.
	/// </summary>
	float perehod_time = 1f;



	void Update () {
		
		// Roughly one second after a share click, closer is hidden and the flag is saved.
		if (perehod) {
			perehod_time -= Time.deltaTime;
			if (perehod_time < 0){
				perehod = false;
				closer.SetActive (false);
				PlayerPrefs.SetInt ("perehod1", 1);
				PlayerPrefs.Save ();
				opens = true;
			}
		}

		// The ray uses whichever camera is shown, falling back to cam2 when cam is disabled.
		if (cam.enabled)
			ray = cam.ScreenPointToRay (Input.mousePosition);
		else ray = cam2.ScreenPointToRay (Input.mousePosition);
		
		// Clearing these every frame means a click holds a bool true for a single frame only.
		anim_start_3d.SetBool ("start", false);
		options.SetBool ("options", false);
		exit.SetBool ("exit", false);
		if (Input.GetMouseButtonDown(0)) {
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_Options") {
				options.SetBool ("options", true);
				posleigri = false;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_Rate") {
				exit.SetBool ("exit", true);
				posleigri = false;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_start_3d") {
				anim_start_3d.SetBool ("start", true);
			}
			// The chosen level number doubles as the scene index and is saved as nomur; 6 is
			// excluded, so that entry does nothing.
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_Levelstart" && menu_vibora.nomerurovna!=6) {
				// The load takes effect after this frame, so the lines below still run and gon
				// shows the overlay meanwhile.
				gon = true;
				Application.LoadLevel (menu_vibora.nomerurovna);
				PlayerPrefs.SetInt ("nomur", menu_vibora.nomerurovna);
				PlayerPrefs.Save ();
				posleigri = true;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_back") {
				cam.enabled = true;
				cam2.enabled = false;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_Vk") {
				Vkopen();
				perehod = true;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "Button_Fb") {
				string link = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.squareracing";
				Application.OpenURL (link);
				perehod = true;
			}
		}

		if (exit.GetCurrentAnimatorStateInfo (0).IsName("Exit")) 
		{
			// The Exit state can last several frames, and once opens the page only on the first.
			if (once) {
				once = false;
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.squareracing");
			}
		}

		// Options runs in scene 1, which is loaded when its animation reaches the Options state.
		if (options.GetCurrentAnimatorStateInfo (0).IsName("Options")) {
			Application.LoadLevel (1);
		}

		if (anim_start_3d.GetCurrentAnimatorStateInfo (0).IsName ("Start")) {
			cam.enabled = false;
			cam2.enabled = true;

		}
		// Escape quits from the first camera and otherwise returns to it.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(cam.enabled) 
				Application.Quit();
			else {cam.enabled = true; cam2.enabled = false; }
		}
	}
	bool once = true;
	void Vkopen() {
		string link = "https://play.google.com/store/apps/details?id=com.example.squareracing"; 
		string title = "Square Racing | Тетрис гонки";
		string description = "Квадратные гонки с новой графикой и разнообразными режимами. На андроид.";
		string image = "https://images.example/square_racing_icon.png";
		// The fields are concatenated into the query string as they are.
		Application.OpenURL("http://m.vk.com/share.php?url="+link+"&title="+title+"&description="+description+"&image="+image);
	}
	public GUIStyle BackGround;
	void OnGUI()
	{
		// gon is set only when a level is launched, covering the screen until the new scene
		// replaces this one.
		if (gon) {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "LOADING...", BackGround);
		}
	}
}
