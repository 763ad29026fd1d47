/*
 * Waits until the animator on cifri reaches New State, then destroys cifri, disables itself and
 * enables the driving components chosen by pianiy.
 */
using UnityEngine;

public class start_game : MonoBehaviour {

	public GameObject cifri;
	Animator anim;
	public bool pianiy;
	public GameObject strelkaL;
	public GameObject strelkaR;

	void Start () {
		anim = cifri.GetComponent<Animator> ();
		// An upravlenie value of 0, which is also what an unset key returns, destroys both arrow
		// objects.
		if (PlayerPrefs.GetInt ("upravlenie") == 0) {
			Destroy (strelkaL);
			Destroy (strelkaR);
		}
	}
	void Update () {
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("New State")) {
			Destroy (cifri);
			enabled = false;
			if (pianiy) {
				gameObject.GetComponent<povorot_cpianiy> ().enabled = true;
				gameObject.GetComponent<go_car_pianica> ().enabled = true;
			} else {
				gameObject.GetComponent<go_car> ().enabled = true;
			}
		}
	}
}
