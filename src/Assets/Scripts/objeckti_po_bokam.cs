/*
 * Spawns roadside decorations as this object moves toward negative x, for saved style 3 or 5, and
 * disables itself for styles 1, 2 and 4. Whenever x passes the next threshold, it picks one of
 * three prefabs at random, places it on the left or right side, and destroys it after 10 seconds.
 */
using UnityEngine;

public class objeckti_po_bokam : MonoBehaviour {

	float rasstoyanie;
	public float levo, pravo, speredi, sverhu;
	public Transform as1, as2, as3, sn1, sn2, sn3;
	Transform obj, vibor;
	Transform one, two, tre;
	int rand;
	void Start () {
		// The first spawn happens after moving 10 units toward negative x.
		rasstoyanie = transform.position.x - 10;
		if (PlayerPrefs.GetInt ("nostil") == 1) {
			this.enabled = false;
		} else if (PlayerPrefs.GetInt ("nostil") == 2) {
			this.enabled = false;
		} else if (PlayerPrefs.GetInt ("nostil") == 3) {
			one = as1;
			two = as2;
			tre = as3;
		} else if (PlayerPrefs.GetInt ("nostil") == 4) {
			this.enabled = false;
		} else if (PlayerPrefs.GetInt ("nostil") == 5) {
			one = sn1;
			two = sn2;
			tre = sn3;
		}
	}
	

	void Update () {
		if (rasstoyanie > transform.position.x) {
			// The integer overload gives 5 to 14, so the next spawn is that many units further on.
			rasstoyanie = transform.position.x - Random.Range (5, 15);
			// Truncating a float in 0 to 2.99 gives 0, 1 or 2, for example 2.5 becomes 2.
			rand = (int)Random.Range (0, 2.99f);
			if(rand == 0) vibor = one;
			else if(rand == 1) vibor = two;
			else vibor = tre;
			// Truncating 0 to 1.99 yields 0 or 1, which picks the side.
			if ((int)Random.Range(0, 1.99f) == 0) {
				// The integer Random.Range excludes its max, so this offset is 0 and z equals
				// levo.
				obj = Instantiate (vibor, new Vector3 (transform.position.x-speredi, sverhu, levo-Random.Range(0,1)), Quaternion.identity);
				Destroy (obj.gameObject, 10f);
			} else {
				obj = Instantiate (vibor, new Vector3 (transform.position.x - speredi, sverhu, pravo+Random.Range(0,1)), Quaternion.identity);
				Destroy (obj.gameObject, 10f);
			}
		}
	}
}
