/*
 * Shows a rate-the-game screen whose text meshes switch to Russian when that is the system
 * language. Clicks on three buttons either open the store page, decline, or postpone. Rating and
 * declining both save sigrano_raz as 100, while postponing saves nothing. gon shows a full-screen
 * loading box after any choice.
 */
using UnityEngine;

public class ocenka_igri : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	Touch touch;
	public Camera cam;
	bool gon;
	public GUIStyle BackGround;
	public TextMesh t1, t2, t3, t4, t5, t6, t7, t8;
	bool once = true;
	void Start () {
		if (Application.systemLanguage.ToString () == "Russian") {
			t1.text = "Котик, который создал";
			t2.text = "эту игру, плачет,";
			t3.text = "потому что никто ее";
			t4.text = "не оценивает.";
			t5.text = "Оценить игру";
			t6.text = "в Рlaу маркете";
			t7.text = "Не буду оценивать";
			t8.text = "Оценить позже";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// After knopka1 clears once, every later frame loads scene 0, so the menu returns right
		// after the page opens.
		if (!once) {
			Application.LoadLevel(0);
		}
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			// once stops a repeat click from opening the page again.
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "knopka1" && once) {
				once = false;
				PlayerPrefs.SetInt("sigrano_raz", 100);
				PlayerPrefs.Save();
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.squareracing");
				gon = true;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "knopka2") {
				PlayerPrefs.SetInt("sigrano_raz", 100);
				PlayerPrefs.Save();
				Application.LoadLevel(0);
				gon = true;
			}
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.name == "knopka3") {
				Application.LoadLevel(0);
				gon = true;
			}
		}
	}
	void OnGUI()
	{
		if (gon) {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "LOADING...", BackGround);
		}
	}
}
