/*
 * Two touch-driven sliders pick a level number and a graphics style, and the choices are kept in
 * static fields and PlayerPrefs. Start moves the slider objects to the slots saved under "nomur"
 * and "nostil". While a finger is down, Update drags whichever slider the ray hits along z and
 * keeps it inside its range. Once released, each slider glides to its nearest slot and sets the
 * matching static value.
 */
using UnityEngine;

public class menu_vibora : MonoBehaviour {

	/// <summary>
	/// Static level number, 2 to 6, read from "nomur" in Start and reset on every untouched frame
	/// by the slot the level slider settles in.
	/// </summary>
	public static int nomerurovna=2;
	float zed;
	public Camera cam;
	float touchx;
	public Transform stil;
	/// <summary>
	/// Static style number, 1 to 5, matching the style slider slot nearest to it.
	/// </summary>
	public static int graphicstyle = 1;
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Turns the first touch's horizontal delta into z movement of the level slider; the style
	/// slider uses a fixed 0.01 instead.
	/// </summary>
	float speedkrutki = 0.02f;
	void Start () {
		// Level slots sit 2.7 apart starting at z -10, so a saved 3 puts the slider at -12.7.
		if (PlayerPrefs.HasKey ("nomur")) {
			nomerurovna = PlayerPrefs.GetInt ("nomur");
			if (nomerurovna == 2)
				transform.position = new Vector3 (transform.position.x, transform.position.y, -10f);
			else if (nomerurovna == 3)
				transform.position = new Vector3 (transform.position.x, transform.position.y, -12.7f);
			else if (nomerurovna == 4)
				transform.position = new Vector3 (transform.position.x, transform.position.y, -15.4f);
			else if (nomerurovna == 5)
				transform.position = new Vector3 (transform.position.x, transform.position.y, -18.1f);
		}

		// Style slots sit 1.05 apart starting at z -10, so a saved 2 gives -11.05.
		if (PlayerPrefs.HasKey ("nostil")) {
			int nostil = PlayerPrefs.GetInt ("nostil");
			if (nostil == 1)
				stil.transform.position = new Vector3 (stil.transform.position.x, stil.transform.position.y, -10f);
			else if (nostil == 2)
				stil.transform.position = new Vector3 (stil.transform.position.x, stil.transform.position.y, -11.05f);
			else if (nostil == 3)
				stil.transform.position = new Vector3 (stil.transform.position.x, stil.transform.position.y, -12.1f);
			else if (nostil == 4)
				stil.transform.position = new Vector3 (stil.transform.position.x, stil.transform.position.y, -13.15f);
			else if (nostil == 5)
				stil.transform.position = new Vector3 (stil.transform.position.x, stil.transform.position.y, -14.2f);
		}
	}


	void Update () {
		if (Input.touchCount > 0) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			// The ray, built from the mouse position and limited to 50 units, must hit a collider
			// tagged for the level selector before the drag applies.
			if (Physics.Raycast (ray, out hit, 50) && hit.collider.tag == "viborurovna") {
				zed = Input.GetTouch (0).deltaPosition.x * speedkrutki;
				transform.Translate (0, 0, zed);
				// Keeps the level slider between the first slot at -10 and the last at -20.8.
				if(transform.position.z<-20.8f) transform.position = new Vector3(transform.position.x,transform.position.y,-20.8f);
				if(transform.position.z>-10f) transform.position = new Vector3(transform.position.x,transform.position.y,-10f);
			}
			else if (Physics.Raycast (ray, out hit, 50) && hit.collider.tag == "viborstila") {
				zed = Input.GetTouch (0).deltaPosition.x * 0.01f;
				// The style slider moves by the negated delta and is then held between -10 and
				// -14.2.
				stil.transform.Translate (0, 0, -zed);
				if(stil.transform.position.z<-14.2f) stil.transform.position = new Vector3(stil.transform.position.x,stil.transform.position.y,-14.2f);
				if(stil.transform.position.z>-10f) stil.transform.position = new Vector3(stil.transform.position.x,stil.transform.position.y,-10f);
			}
		} else {
			// Each threshold is the midpoint between two slots; z -13.0 fails the -14.05 test but
			// passes -11.35, so the level becomes 3 and the slider moves toward -12.7 at 6 units
			// per second.
			if (transform.position.z < -19.45f) {
				nomerurovna = 6;
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y, -20.8f), 6 * Time.deltaTime);
			} else if (transform.position.z < -16.75f) {
				nomerurovna = 5;
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y, -18.1f), 6 * Time.deltaTime);
			} else if (transform.position.z < -14.05f) {
				nomerurovna = 4;
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y, -15.4f), 6 * Time.deltaTime);
			} else if (transform.position.z < -11.35f) {
				nomerurovna = 3;
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y, -12.7f), 6 * Time.deltaTime);
			} else if (transform.position.z > -11.35f) {
				nomerurovna = 2;
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y, -10f), 6 * Time.deltaTime);
			}
			// Midpoint tests pick the style in the same way; z -12.0 passes only -11.575, which
			// gives style 3 and a target of -12.1, and "nostil" is written on every untouched
			// frame.
			if(stil.transform.position.z < -13.675f) {
				stil.transform.position = Vector3.MoveTowards (stil.transform.position, new Vector3 (stil.transform.position.x, stil.transform.position.y, -14.2f), 4 * Time.deltaTime);
				graphicstyle = 5;
				PlayerPrefs.SetInt("nostil", 5);
			}else if(stil.transform.position.z < -12.625f) {
				stil.transform.position = Vector3.MoveTowards (stil.transform.position, new Vector3 (stil.transform.position.x, stil.transform.position.y, -13.15f), 4 * Time.deltaTime);
				graphicstyle = 4;
				PlayerPrefs.SetInt("nostil", 4);
			}else if(stil.transform.position.z < -11.575f) {
				stil.transform.position = Vector3.MoveTowards (stil.transform.position, new Vector3 (stil.transform.position.x, stil.transform.position.y, -12.1f), 4 * Time.deltaTime);
				graphicstyle = 3;
				PlayerPrefs.SetInt("nostil", 3);
			}else if(stil.transform.position.z < -10.575f) {
				stil.transform.position = Vector3.MoveTowards (stil.transform.position, new Vector3 (stil.transform.position.x, stil.transform.position.y, -11.05f), 4 * Time.deltaTime);
				graphicstyle = 2;
				PlayerPrefs.SetInt("nostil", 2);
			}else if(stil.transform.position.z > -10.575f) {
				stil.transform.position = Vector3.MoveTowards (stil.transform.position, new Vector3 (stil.transform.position.x, stil.transform.position.y, -10f), 4 * Time.deltaTime);
				graphicstyle = 1;
				PlayerPrefs.SetInt("nostil", 1);
			}
		}
	}
}
