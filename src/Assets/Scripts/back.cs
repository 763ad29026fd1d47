/*
 * Pauses and resumes the game with the Escape key and runs the pause panel held in knopkip.
 * Pausing shows the panel, stops time and turns off the driving and steering components that match
 * the stored "nomur" value. Resuming does the reverse, by Escape or by clicking knopka1. Clicking
 * knopka2 reloads scene 0 and resets the static scores.
 */
using UnityEngine;

public class back : MonoBehaviour
{
	public GameObject knopkip;
	Ray ray;
	RaycastHit hit;
	Touch touch;
	Camera cam;
	/// <summary>
	/// True while the game runs. Escape and knopka1 flip it, and clicks are only handled while it
	/// is false.
	/// </summary>
	bool running =true;
	
	void Start(){
		// This camera turns mouse clicks into rays for picking the panel buttons.
		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		// With a Russian system language, the label under the first child of each of knopkip's
		// first two children is replaced. Otherwise the text set in the scene stays.
		if(Application.systemLanguage.ToString()=="Russian"){
			knopkip.transform.GetChild (0).GetChild(0).GetComponent<TextMesh>().text="Продолжить";
			knopkip.transform.GetChild (1).GetChild(0).GetComponent<TextMesh>().text="Меню";
		}
	}
	void Update ()
	{
	if(Input.GetKeyDown(KeyCode.Escape)){
			if(running){
				knopkip.SetActive(true);
				running=false;
				Time.timeScale=0;
				
				// The components to turn off depend on the stored "nomur" value. Any other value
				// only shows the panel and stops time.
				if(PlayerPrefs.GetInt("nomur")==2 || PlayerPrefs.GetInt("nomur")==3){
					gameObject.GetComponent<go_car>().enabled=false;
					gameObject.GetComponent<povorot_car>().enabled=false;
				}
				if(PlayerPrefs.GetInt("nomur")==4){
					gameObject.GetComponent<go_car>().enabled=false;
					gameObject.GetComponent<povorot_car_3polosi>().enabled=false;
				}
				if(PlayerPrefs.GetInt("nomur")==5){
					gameObject.GetComponent<go_car_pianica>().enabled=false;
					gameObject.GetComponent<povorot_cpianiy>().enabled=false;
				}
}else{
				knopkip.SetActive(false);
				running=true;
				Time.timeScale=1;
				if(PlayerPrefs.GetInt("nomur")==2 || PlayerPrefs.GetInt("nomur")==3){
					// go_car comes back only once start_game is disabled, so resuming during the
					// start phase does not start driving early. Steering comes back either way.
					if(!gameObject.GetComponent<start_game>().enabled){
						gameObject.GetComponent<go_car>().enabled=true;
					}
					gameObject.GetComponent<povorot_car>().enabled=true;
				}
				if(PlayerPrefs.GetInt("nomur")==4){
					if(!gameObject.GetComponent<start_game>().enabled){
						gameObject.GetComponent<go_car>().enabled=true;
					}
					gameObject.GetComponent<povorot_car_3polosi>().enabled=true;
				}
				if(PlayerPrefs.GetInt("nomur")==5){
					// For value 5, both components wait on start_game.
					if(!gameObject.GetComponent<start_game>().enabled){
						gameObject.GetComponent<go_car_pianica>().enabled=true;
						gameObject.GetComponent<povorot_cpianiy>().enabled=true;
					}
				}
			}
		}
		
		if(!running && (Input.GetMouseButtonDown(0))){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 50 units of the camera count as hits.
			if(Physics.Raycast(ray,out hit, 50)){
				if(hit.collider.name=="knopka1"){
					knopkip.SetActive(false);
					running=true;
					Time.timeScale=1;
					if(PlayerPrefs.GetInt("nomur")==2 || PlayerPrefs.GetInt("nomur")==3){
						if(!gameObject.GetComponent<start_game>().enabled){					
						gameObject.GetComponent<go_car>().enabled=true;
						}
						gameObject.GetComponent<povorot_car>().enabled=true;
					}
					if(PlayerPrefs.GetInt("nomur")==4){
						if(!gameObject.GetComponent<start_game>().enabled){
							gameObject.GetComponent<go_car>().enabled=true;
						}
						gameObject.GetComponent<povorot_car_3polosi>().enabled=true;
					}
					if(PlayerPrefs.GetInt("nomur")==5){
						if(!gameObject.GetComponent<start_game>().enabled){
							gameObject.GetComponent<go_car_pianica>().enabled=true;
							gameObject.GetComponent<povorot_cpianiy>().enabled=true;
						}
					}
				}
			}
			if(Physics.Raycast(ray,out hit, 50)){
				if(hit.collider.name=="knopka2"){
					Application.LoadLevel(0);
					go_car.score=0;
					go_car_pianica.score=0;
					// timeScale is global and persists across scene loads, so it is set back to 1
					// to keep the loaded scene from staying frozen.
					Time.timeScale=1;
				}
			}
		}
	}
}
