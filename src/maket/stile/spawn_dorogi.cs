/*
 * Picks the road prefab by menu_vibora.graphicstyle. Style 1 paints the first two children of the
 * default prefab with the saved "nomephone" and "nomcub" materials. Styles 2 to 5 substitute
 * another prefab and turn on lite, and style 5 also turns on sneg. It then lays out 144 copies.
 */
using UnityEngine;

public class spawn_dorogi : MonoBehaviour {

	public Transform prefab_doroga;
	public Material[] cubes;
	public float ygr;
	public float zed;
	public Material[] phones;
	public Transform style2;
	public Transform style3;
	public Transform style4;
	public Transform style5;
	public GameObject lite;
	public GameObject sneg;
	private float iks=5f;
	
	void Start () {

		if (menu_vibora.graphicstyle == 1) {
		prefab_doroga.GetChild(0).GetComponent<Renderer>().material=phones[PlayerPrefs.GetInt("nomephone")];
		prefab_doroga.GetChild(1).GetComponent<Renderer>().material=cubes[PlayerPrefs.GetInt("nomcub")];
		}
		if (menu_vibora.graphicstyle == 2) {
			if(lite!=null){lite.SetActive(true);}
			prefab_doroga=style2;
		}
		if (menu_vibora.graphicstyle == 3) {
			if(lite!=null){lite.SetActive(true);}
			prefab_doroga=style3;
		}
		if (menu_vibora.graphicstyle == 4) {
			if(lite!=null){lite.SetActive(true);}
			prefab_doroga=style4;
		}
		if (menu_vibora.graphicstyle == 5) {
			if(lite!=null){lite.SetActive(true);}
			prefab_doroga=style5;
			if(sneg!=null){sneg.SetActive(true);}
		}
		
		// Copies start at x=5 and step by -48, so the last one sits at 5-143*48 = -6859.
		for (int i=0; i<144; i++) {
			Instantiate (prefab_doroga, new Vector3 (iks, ygr, zed), Quaternion.identity);
			iks-=48f;
		}
	}
}
