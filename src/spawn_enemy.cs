/*
 * Applies the chosen graphic style's materials to two enemy car templates and the player's car,
 * then spawns one of the two templates at intervals as this object moves along negative x. Start
 * settles a single enemy material and a single player-car material, copies them onto seven
 * renderers per car, and sets the first trigger 7 units behind the start. Update spawns 40 units
 * past each trigger and then moves the trigger on by 7.
 */
using UnityEngine;

public class spawn_enemy : MonoBehaviour {

	public Transform enemy_car;
	public Transform enemy_car2;
	public Material[] cubes;
	/// <summary>
	/// mat colours both enemy templates, and mat2 colours car. They differ only under style 4.
	/// </summary>
	Material mat;
	Material mat2;
	Transform enemy;
	public Transform car;
	public Material style2; 
	public Material style3;
	public Material style4;
	public Material style44;
	public Material style5;
	float gorizont;

	void Start () {
		if (menu_vibora.graphicstyle == 1) {
			mat = cubes [PlayerPrefs.GetInt ("nomcub")];	
			mat2 = cubes [PlayerPrefs.GetInt ("nomcub")];
		} else if (menu_vibora.graphicstyle == 2) {
			mat = style2;
			mat2 = style2;
		} else if (menu_vibora.graphicstyle == 3) {
			mat = style3;
			mat2 = style3;
		} else if (menu_vibora.graphicstyle == 4) {
			mat = style4;
			mat2 = style44;
		} else if (menu_vibora.graphicstyle == 5) {
			mat = style5;
			mat2 = style5;
		}
		// Writing to the templates before any spawn means every clone made in Update already has
		// the styled material.
		enemy_car.GetChild (0).GetChild(0).GetComponent<Renderer> ().material = mat;			
		enemy_car.GetChild (0).GetChild(1).GetComponent<Renderer> ().material = mat;
		enemy_car.GetChild (0).GetChild(2).GetComponent<Renderer> ().material = mat;			
		enemy_car.GetChild (0).GetChild(3).GetComponent<Renderer> ().material = mat;
		enemy_car.GetChild (0).GetChild(4).GetComponent<Renderer> ().material = mat;			
		enemy_car.GetChild (0).GetChild(5).GetComponent<Renderer> ().material = mat;
		enemy_car.GetChild (0).GetChild(6).GetComponent<Renderer> ().material = mat;
		enemy_car2.GetChild (0).GetChild(0).GetComponent<Renderer> ().material = mat;			
		enemy_car2.GetChild (0).GetChild(1).GetComponent<Renderer> ().material = mat;
		enemy_car2.GetChild (0).GetChild(2).GetComponent<Renderer> ().material = mat;			
		enemy_car2.GetChild (0).GetChild(3).GetComponent<Renderer> ().material = mat;
		enemy_car2.GetChild (0).GetChild(4).GetComponent<Renderer> ().material = mat;			
		enemy_car2.GetChild (0).GetChild(5).GetComponent<Renderer> ().material = mat;
		enemy_car2.GetChild (0).GetChild(6).GetComponent<Renderer> ().material = mat;
		car.transform.GetChild (0).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (1).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (2).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (3).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (4).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (5).GetComponent<Renderer> ().material = mat2;
		car.transform.GetChild (6).GetComponent<Renderer> ().material = mat2;
		// Example: starting at x = 10 gives a first trigger at 3.
		gorizont = transform.position.x - 7;
	}
	void Update () {

		if (gorizont > transform.position.x) {
			// Truncation gives 0, 1 or 2. Values 0 and 1 each cover 1 of 2.9, and 2 spawns
			// nothing, covering 0.9.
			int rand = (int)Random.Range (0f, 2.9f);
			if (rand == 0) {
				// Clones sit at y = 0, z = 0, 40 units past the trigger, and are destroyed after
				// 15 seconds.
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 40, 0, 0), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			} else if (rand == 1) {
				enemy = Instantiate (enemy_car2, new Vector3 (gorizont - 40, 0, 0), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			}
			// Advances the trigger even when no car was spawned, keeping one roll per 7 units.
			gorizont -= 7;
		}
	}
}
