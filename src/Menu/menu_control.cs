/*
 * Lets the player pick and save menu settings: one material shared by kub1 to kub7 and button1,
 * one material for doroga, a starting speed, and which of two materials count_control shows. Start
 * reads the saved values from PlayerPrefs and applies them, and swaps the label texts when the
 * system language is Russian. Update turns each left click into a raycast, and the tag of the hit
 * collider selects an arrow. The arrow steps a bounded index or value, reapplies it and writes it
 * to PlayerPrefs at once. When anim_ok reaches its "Ok" state, the settings are flushed to disk
 * and scene 0 is loaded.
 */
using UnityEngine;

public class menu_control : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	private Touch touch;
	public Animator anim_ok;
	public Animator anim_str1;
	public Animator anim_str11;
	public Animator anim_str2;
	public Animator anim_str22;
	public Animator anim_str3;
	public Animator anim_str33;
	public Animator anim_str4;
	public Animator anim_str44;
	public Transform count_control;
	public Material palcem;
	public Material knopkami;
	public TextMesh carstyle1;
	public TextMesh backgroundstyle1;
	public TextMesh backgroundstyle11;
	public TextMesh startingspeed1;
	public TextMesh control1;
	public TextMesh control11;
	public TextMesh ok1;
	public Transform kub1;
	public Transform kub2;
	public Transform kub3;
	public Transform kub4;
	public Transform kub5;
	public Transform kub6;
	public Transform kub7;
	public Transform doroga;
	public Transform button1;
	
	public Material[] cubes;
	/// <summary>
	/// Index into cubes, stored under "nomcub"; the arrow handlers keep it between 0 and
	/// cubes.Length-1.
	/// </summary>
	private int nomcub;
	public Material[] phones;
	/// <summary>
	/// Index into phones, stored under "nomephone", kept between 0 and phones.Length-1 the same
	/// way.
	/// </summary>
	private int nomephone;
	public bool PC;
	/// <summary>
	/// Stays at 1 when no "starting_speed" key exists; the arrows keep it between 1 and 15.
	/// </summary>
	private int start_speed=1;
	
	void Start () {
		
		// Compares the enum's name as a string; for any other language the labels keep the text
		// set in the scene.
		if(Application.systemLanguage.ToString()=="Russian")
		{
			carstyle1.text="Стиль тачки";
			backgroundstyle1.text="Стиль";
			backgroundstyle11.text="фона";
			startingspeed1.text="Начальная скорость";
			control1.text="Управление";
			control11.text="Управление";
			ok1.text="Сохранить";
		}
		
		// GetInt returns 0 for a missing key, so a first launch shows the first material of each
		// array.
		nomcub=PlayerPrefs.GetInt("nomcub");
		nomephone=PlayerPrefs.GetInt("nomephone");
		kub1.GetComponent<Renderer>().material=cubes[nomcub];
		kub2.GetComponent<Renderer>().material=cubes[nomcub];
		kub3.GetComponent<Renderer>().material=cubes[nomcub];
		kub4.GetComponent<Renderer>().material=cubes[nomcub];
		kub5.GetComponent<Renderer>().material=cubes[nomcub];
		kub6.GetComponent<Renderer>().material=cubes[nomcub];
		kub7.GetComponent<Renderer>().material=cubes[nomcub];
		doroga.GetComponent<Renderer>().material=phones[nomephone];
		button1.GetComponent<Renderer>().material=cubes[PlayerPrefs.GetInt("nomcub")];
		
		if(PlayerPrefs.HasKey("starting_speed")){
			start_speed=PlayerPrefs.GetInt("starting_speed");
			GameObject.Find("starting_speed").GetComponent<TextMesh>().text=start_speed.ToString();
		}
		// Without the key, count_control keeps its scene material; a stored 1 selects knopkami and
		// any other value selects palcem.
		if(PlayerPrefs.HasKey("upravlenie")){
			if(PlayerPrefs.GetInt("upravlenie")==1){
				count_control.GetComponent<Renderer>().material=knopkami;
			}else{
				count_control.GetComponent<Renderer>().material=palcem;
			}
		}
	}
	

	void Update () {
		
		ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// Every flag is cleared each frame, so a click sets an arrow's "str" or the "ok" flag for
		// that one frame only.
		anim_ok.SetBool("ok", false);
		anim_str1.SetBool("str", false);
		anim_str11.SetBool("str", false);
		anim_str2.SetBool("str", false);
		anim_str22.SetBool("str", false);
		anim_str3.SetBool("str", false);
		anim_str33.SetBool("str", false);
		anim_str4.SetBool("str", false);
		anim_str44.SetBool("str", false);
		


		// Each branch casts the same ray again; a collider has one tag, so at most one branch acts
		// per click.
		if(Input.GetMouseButtonDown(0)){

			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="ok"){		
				anim_ok.SetBool("ok", true);
			}
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka1"){		
				anim_str1.SetBool("str", true);
				// Clamped at the low end: with nomcub at 0 the click still replays the animation
				// and reapplies the same material.
				if(nomcub>0){
					nomcub--;
				}
					kub1.GetComponent<Renderer>().material=cubes[nomcub];
					kub2.GetComponent<Renderer>().material=cubes[nomcub];
					kub3.GetComponent<Renderer>().material=cubes[nomcub];
					kub4.GetComponent<Renderer>().material=cubes[nomcub];
					kub5.GetComponent<Renderer>().material=cubes[nomcub];
					kub6.GetComponent<Renderer>().material=cubes[nomcub];
					kub7.GetComponent<Renderer>().material=cubes[nomcub];
					button1.GetComponent<Renderer>().material=cubes[nomcub];
				// SetInt only stages the value; it is written to disk by PlayerPrefs.Save when the
				// ok state is reached.
				PlayerPrefs.SetInt("nomcub", nomcub);
			}
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka11"){		
				anim_str11.SetBool("str", true);
				// Upper clamp: with four materials in cubes, nomcub stops at 3.
				if(nomcub<cubes.Length-1){
					nomcub++;
				}
				kub1.GetComponent<Renderer>().material=cubes[nomcub];
				kub2.GetComponent<Renderer>().material=cubes[nomcub];
				kub3.GetComponent<Renderer>().material=cubes[nomcub];
				kub4.GetComponent<Renderer>().material=cubes[nomcub];
				kub5.GetComponent<Renderer>().material=cubes[nomcub];
				kub6.GetComponent<Renderer>().material=cubes[nomcub];
				kub7.GetComponent<Renderer>().material=cubes[nomcub];
				button1.GetComponent<Renderer>().material=cubes[nomcub];
				PlayerPrefs.SetInt("nomcub", nomcub);
			}
			
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka2"){		
				anim_str2.SetBool("str", true);
				if(nomephone>0){
					nomephone--;
				}
				doroga.GetComponent<Renderer>().material=phones[nomephone];
				PlayerPrefs.SetInt("nomephone", nomephone);
			}
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka22"){		
				anim_str22.SetBool("str", true);
				if(nomephone<phones.Length-1){
					nomephone++;
				}
				doroga.GetComponent<Renderer>().material=phones[nomephone];
				PlayerPrefs.SetInt("nomephone", nomephone);
			}
			
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka3"){		
				anim_str3.SetBool("str", true);
				if(start_speed>1){
					start_speed--;
				}
				// The label is found by object name on each click, so an object named
				// "starting_speed" with a TextMesh must exist.
				GameObject.Find("starting_speed").GetComponent<TextMesh>().text=start_speed.ToString();
				PlayerPrefs.SetInt("starting_speed", start_speed);
			}
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka33"){		
				anim_str33.SetBool("str", true);
				// Example: at 15 a click leaves the value at 15, but it is still shown and saved
				// again.
				if(start_speed<15){
					start_speed++;
				}
				GameObject.Find("starting_speed").GetComponent<TextMesh>().text=start_speed.ToString();
				PlayerPrefs.SetInt("starting_speed", start_speed);
			}
			
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka4"){		
				anim_str4.SetBool("str", true);
				// No bounds apply here: strelka4 always stores 0 and strelka44 always stores 1.
				count_control.GetComponent<Renderer>().material=palcem;
				PlayerPrefs.SetInt("upravlenie", 0);
			}
			if(Physics.Raycast(ray, out hit, 50f)&&hit.collider.tag=="strelka44"){		
				anim_str44.SetBool("str", true);
				count_control.GetComponent<Renderer>().material=knopkami;
				PlayerPrefs.SetInt("upravlenie", 1);
			}
			
		}
		
		// Checks the current state of layer 0 every frame, not just on clicks.
		if(anim_ok.GetCurrentAnimatorStateInfo(0).IsName("Ok")){
			PlayerPrefs.Save();
			Application.LoadLevel(0);
		}
	}
}
