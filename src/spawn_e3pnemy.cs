/*
 * Gives the scene's cars the materials of the chosen graphic style, then spawns traffic ahead of
 * this object as it moves along negative x. Start copies one material per style onto the seven
 * body pieces of the enemy_car template and of car, so every clone made later already carries the
 * styled look. It also sets the first trigger point, gorizont, 7 units behind the starting x. Each
 * frame that the object has passed gorizont, Update rolls a pattern that places zero, one or two
 * cars in three lanes 50 units further on. It then pushes gorizont back, so spawns keep a fixed
 * spacing in distance rather than in time.
 */
using UnityEngine;

public class spawn_e3pnemy : MonoBehaviour {

	public Transform enemy_car;
	/// <summary>
	/// Indexed by the PlayerPrefs value "nomcub", which must lie within the array bounds when
	/// graphic style 1 is active.
	/// </summary>
	public Material[] cubes;
	Transform enemy;
	public Transform car;
	public Material style2; 
	public Material style3;
	public Material style4;
	public Material style44;
	public Material style5;
	int iks = -20;
	int oldrand;
	/// <summary>
	/// x threshold the object must drop below before the next spawn. It only ever decreases.
	/// </summary>
	float gorizont;
	/// <summary>
	/// Writes the styled materials onto enemy_car's renderers before any Instantiate call in Update
	/// runs. That ordering lets each spawned copy inherit the look. A graphicstyle outside 1–5
	/// changes no material.
	/// </summary>
	void Start () {
		if (menu_vibora.graphicstyle == 1) {
			// Reads "nomcub" again for each renderer. All fourteen pieces therefore get the same
			// cube material.
			enemy_car.GetChild(0).GetChild(0).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];			
			enemy_car.GetChild(0).GetChild(1).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			enemy_car.GetChild(0).GetChild(2).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];			
			enemy_car.GetChild(0).GetChild(3).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			enemy_car.GetChild(0).GetChild(4).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];			
			enemy_car.GetChild(0).GetChild(5).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			enemy_car.GetChild(0).GetChild(6).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(0).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(1).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(2).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(3).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(4).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(5).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
			car.transform.GetChild(6).GetComponent<Renderer>().material = cubes [PlayerPrefs.GetInt ("nomcub")];
		} else if (menu_vibora.graphicstyle == 2) {
			enemy_car.GetChild(0).GetChild(0).GetComponent<Renderer>().material = style2;			
			enemy_car.GetChild(0).GetChild(1).GetComponent<Renderer>().material = style2;
			enemy_car.GetChild(0).GetChild(2).GetComponent<Renderer>().material = style2;			
			enemy_car.GetChild(0).GetChild(3).GetComponent<Renderer>().material = style2;
			enemy_car.GetChild(0).GetChild(4).GetComponent<Renderer>().material = style2;			
			enemy_car.GetChild(0).GetChild(5).GetComponent<Renderer>().material = style2;
			enemy_car.GetChild(0).GetChild(6).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(0).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(1).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(2).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(3).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(4).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(5).GetComponent<Renderer>().material = style2;
			car.transform.GetChild(6).GetComponent<Renderer>().material = style2;
		} else if (menu_vibora.graphicstyle == 3) {
			enemy_car.GetChild(0).GetChild(0).GetComponent<Renderer>().material = style3;			
			enemy_car.GetChild(0).GetChild(1).GetComponent<Renderer>().material = style3;
			enemy_car.GetChild(0).GetChild(2).GetComponent<Renderer>().material = style3;			
			enemy_car.GetChild(0).GetChild(3).GetComponent<Renderer>().material = style3;
			enemy_car.GetChild(0).GetChild(4).GetComponent<Renderer>().material = style3;			
			enemy_car.GetChild(0).GetChild(5).GetComponent<Renderer>().material = style3;
			enemy_car.GetChild(0).GetChild(6).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(0).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(1).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(2).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(3).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(4).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(5).GetComponent<Renderer>().material = style3;
			car.transform.GetChild(6).GetComponent<Renderer>().material = style3;
		} else if (menu_vibora.graphicstyle == 4) {
			enemy_car.GetChild(0).GetChild(0).GetComponent<Renderer>().material = style4;			
			enemy_car.GetChild(0).GetChild(1).GetComponent<Renderer>().material = style4;
			enemy_car.GetChild(0).GetChild(2).GetComponent<Renderer>().material = style4;			
			enemy_car.GetChild(0).GetChild(3).GetComponent<Renderer>().material = style4;
			enemy_car.GetChild(0).GetChild(4).GetComponent<Renderer>().material = style4;			
			enemy_car.GetChild(0).GetChild(5).GetComponent<Renderer>().material = style4;
			enemy_car.GetChild(0).GetChild(6).GetComponent<Renderer>().material = style4;
			// Style 4 is the one case where the player's car and the enemies differ: car takes
			// style44 while enemy_car takes style4.
			car.transform.GetChild(0).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(1).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(2).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(3).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(4).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(5).GetComponent<Renderer>().material = style44;
			car.transform.GetChild(6).GetComponent<Renderer>().material = style44;
		} else if (menu_vibora.graphicstyle == 5) {
			enemy_car.GetChild(0).GetChild(0).GetComponent<Renderer>().material = style5;			
			enemy_car.GetChild(0).GetChild(1).GetComponent<Renderer>().material = style5;
			enemy_car.GetChild(0).GetChild(2).GetComponent<Renderer>().material = style5;			
			enemy_car.GetChild(0).GetChild(3).GetComponent<Renderer>().material = style5;
			enemy_car.GetChild(0).GetChild(4).GetComponent<Renderer>().material = style5;			
			enemy_car.GetChild(0).GetChild(5).GetComponent<Renderer>().material = style5;
			enemy_car.GetChild(0).GetChild(6).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(0).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(1).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(2).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(3).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(4).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(5).GetComponent<Renderer>().material = style5;
			car.transform.GetChild(6).GetComponent<Renderer>().material = style5;
		}
		// Example: starting at x = 0 puts the first trigger at -7, so the first roll happens once
		// the object has moved 7 units in negative x.
		gorizont = transform.position.x - 7;
	}
	/// <summary>
	/// At most one roll per frame. If the object passes several thresholds in one frame, the extra
	/// spawns happen over the following frames.
	/// </summary>
	void Update () {

		if (transform.position.x < gorizont) {
			// Truncating a float in [0, 9.9] yields 0–9, with 9 covering only 0.9 of the range.
			// Values 6–9 spawn nothing, so about 6 rolls in 9.9 place cars.
			int rand = (int)Random.Range (0f, 9.9f);
			if (rand == 0) {
				// Lane z values are -3.2, -0.6 and 2. Every car appears at y -3.7, 50 units past
				// the threshold, and is destroyed 15 seconds after it spawns.
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -3.2f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			} else if (rand == 1) {
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -0.6f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			} else if (rand == 2) {
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, 2f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			} else if (rand == 3) {
				// Blocks the two outer lanes together at the same x and leaves the middle lane
				// (-0.6) open.
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -3.2f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, 2f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
			} else if (rand == 4) {
				// The 2.5 shifts before and after this pair place both cars 2.5 further along.
				// They also add 5 to the gap before the next roll. Example: gorizont -7 puts both
				// cars at -59.5 and leaves gorizont at -19 after the final -7.
				gorizont -= 2.5f;
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -3.2f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -0.6f), Quaternion.identity);
				// The second shift comes after both Instantiate calls, so it widens the spacing
				// without moving this pair.
				gorizont -= 2.5f;
				Destroy (enemy.gameObject, 15);
			} else if (rand == 5) {
				gorizont -= 2.5f;
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, -0.6f), Quaternion.identity);
				Destroy (enemy.gameObject, 15);
				enemy = Instantiate (enemy_car, new Vector3 (gorizont - 50, -3.7f, 2f), Quaternion.identity);
				gorizont -= 2.5f;
				Destroy (enemy.gameObject, 15);
			}
			// Fixed 7-unit step between rolls. An empty roll (6–9) still consumes a step.
			gorizont -= 7;
			oldrand = rand;
		}
	}
}
