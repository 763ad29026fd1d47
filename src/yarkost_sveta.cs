/*
 * Sets this light's intensity to 1 when nostil is 5, then disables itself.
 */
using UnityEngine;

public class yarkost_sveta : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetInt ("nostil") == 5) {
			gameObject.GetComponent<Light> ().intensity = 1;
		}
		enabled = false;
	}
}
