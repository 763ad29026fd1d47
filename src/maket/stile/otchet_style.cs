/*
 * Gives every child of the "otchet" object the material for the graphic style chosen in
 * menu_vibora; style 1 picks from cubes by a saved index.
 */
using UnityEngine;

public class otchet_style : MonoBehaviour {

	public Material[] cubes;
	public Material style2;
	public Material style3;
	public Material style4;
	public Material style5;

	void Start () {
		
		foreach (Transform child in GameObject.Find("otchet").transform) {
			
			if (menu_vibora.graphicstyle == 1) {
				// The saved "nomcub" value must be a valid index into cubes.
				child.GetComponent<Renderer>().material=cubes[PlayerPrefs.GetInt("nomcub")];
			}
			if (menu_vibora.graphicstyle == 2) {
				child.GetComponent<Renderer>().material=style2;
			}
			if (menu_vibora.graphicstyle == 3) {
				child.GetComponent<Renderer>().material=style3;
			}
			if (menu_vibora.graphicstyle == 4) {
				child.GetComponent<Renderer>().material=style4;
			}
			if (menu_vibora.graphicstyle == 5) {
				child.GetComponent<Renderer>().material=style5;
			}
		}
		
	}
	

}
