/*
 * Counts plays in PlayerPrefs. When this object touches an enemy-tagged collider, it saves a
 * per-level best score, disables the movers, gives the hit object's pieces and this object's
 * siblings Rigidbodies with fixed forces, and leaves the scene three seconds later. After the
 * crash flag is set, OnGUI keeps showing the final score. The score comes from the static field of
 * go_car or go_car_pianica, and exit_game sets both back to 0.
 */
using UnityEngine;

public class konec : MonoBehaviour
{
	public Transform stopnut;
	bool vrezalsa=false;
	bool rulang=false;
	int sigrano_raz=0;
	GUIStyle style = new GUIStyle();
	void Start(){
		if(Application.systemLanguage.ToString()=="Russian"){
			rulang=true;
		}
		style.fontSize=30;
		style.normal.textColor=Color.white;
		style.alignment=TextAnchor.MiddleCenter;
		if(PlayerPrefs.HasKey("sigrano_raz")){
			// On the first run the stored value is 1 but the field stays 0; on later runs, the
			// field and the stored value both become the previous count plus one.
			sigrano_raz = PlayerPrefs.GetInt("sigrano_raz")+1;
			PlayerPrefs.SetInt("sigrano_raz",sigrano_raz);
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetInt("sigrano_raz",1);
			PlayerPrefs.Save();
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag=="enemy"){
			// nomerurovna selects the key: values 2 to 4 keep the best go_car.score under score,
			// score2 and score3, and 5 keeps go_car_pianica.score under score4. A missing key is
			// seeded with the current score, so the comparison that follows sees an equal value
			// and does not write again.
			if(menu_vibora.nomerurovna==2){
				if(!PlayerPrefs.HasKey("score")){
					PlayerPrefs.SetInt("score",go_car.score);
					PlayerPrefs.Save();
				}
				if(PlayerPrefs.GetInt("score")<go_car.score){
					PlayerPrefs.SetInt("score",go_car.score);
					PlayerPrefs.Save();
				}
			}
			else if(menu_vibora.nomerurovna==3){
				if(!PlayerPrefs.HasKey("score2")){
					PlayerPrefs.SetInt("score2",go_car.score);
					PlayerPrefs.Save();
				}
				if(PlayerPrefs.GetInt("score2")<go_car.score){
					PlayerPrefs.SetInt("score2",go_car.score);
					PlayerPrefs.Save();
				}
			}
			else if(menu_vibora.nomerurovna==4){
				if(!PlayerPrefs.HasKey("score3")){
					PlayerPrefs.SetInt("score3",go_car.score);
					PlayerPrefs.Save();
				}
				if(PlayerPrefs.GetInt("score3")<go_car.score){
					PlayerPrefs.SetInt("score3",go_car.score);
					PlayerPrefs.Save();
				}
			}
			else if(menu_vibora.nomerurovna==5){
				if(!PlayerPrefs.HasKey("score4")){
					PlayerPrefs.SetInt("score4",go_car_pianica.score);
					PlayerPrefs.Save();
				}
				if(PlayerPrefs.GetInt("score4")<go_car_pianica.score){
					PlayerPrefs.SetInt("score4",go_car_pianica.score);
					PlayerPrefs.Save();
				}
			}
			
			// Once the mover is disabled, the static score stops growing, so the value saved above
			// is the one OnGUI keeps drawing.
			if(stopnut.GetComponent<go_car>()!=null){
				stopnut.GetComponent<go_car>().enabled=false;
			}else{
				stopnut.GetComponent<go_car_pianica>().enabled=false;
			}
				stopnut.GetComponent<back>().enabled=false;
			// Any collider not named stena must have a parent whose first child has at least seven
			// children; each of those children gets a Rigidbody and a fixed push. If stena is hit
			// instead, povorot_cpianiy on stopnut is disabled.
			if(other.name!="stena"){
				if(other.transform.parent.GetChild(0).GetChild(0)!=null){
				other.transform.parent.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,200,-100);
				other.transform.parent.GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,200,100);
				other.transform.parent.GetChild(0).GetChild(2).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(130,200,0);
				other.transform.parent.GetChild(0).GetChild(3).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,100);
				other.transform.parent.GetChild(0).GetChild(4).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,-100);
				other.transform.parent.GetChild(0).GetChild(5).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,0);
				other.transform.parent.GetChild(0).GetChild(6).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(100,250,100);
				}
			}else{
				stopnut.GetComponent<povorot_cpianiy>().enabled=false;
			}
			// The same seven forces are applied to this object's siblings, so its parent needs at
			// least seven children.
			gameObject.transform.parent.GetChild(0).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,200,-100);
			gameObject.transform.parent.GetChild(1).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,200,100);
			gameObject.transform.parent.GetChild(2).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(130,200,0);
			gameObject.transform.parent.GetChild(3).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,100);
			gameObject.transform.parent.GetChild(4).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,-100);
			gameObject.transform.parent.GetChild(5).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(0,250,0);
			gameObject.transform.parent.GetChild(6).gameObject.AddComponent<Rigidbody>().transform.GetComponent<Rigidbody>().AddForce(100,250,100);
			Invoke("exit_game",3);
			vrezalsa=true;
		}
	}
	void exit_game(){
		
		// Runs 20, 30, 40 and 50 go to scene 6, and every other run goes to scene 0. Static fields
		// survive the scene load, so both scores are zeroed here.
		if(sigrano_raz==20 || sigrano_raz==30|| sigrano_raz==40 ||sigrano_raz==50){
			Application.LoadLevel(6);
		}else{
			Application.LoadLevel(0);
		}
		go_car.score=0;
		go_car_pianica.score=0;
	}
	
	void OnGUI(){
		if(vrezalsa){
			// When both scores are 0, no number is drawn, only the caption, whose language comes
			// from rulang set in Start.
			if(go_car.score!=0){
				GUI.Label (new Rect (Screen.width/2-10,Screen.height/2-20,20,20), 
					go_car.score.ToString(),style);
			}else
				if(go_car_pianica.score!=0){
					GUI.Label (new Rect (Screen.width/2-10,Screen.height/2-20,20,20), 
						go_car_pianica.score.ToString(),style);
				}
			if(!rulang){
				GUI.Label (new Rect (Screen.width/2-10,Screen.height/2-60,20,20), 
						"You score",style);
			}else{
				GUI.Label (new Rect (Screen.width/2-10,Screen.height/2-60,20,20), 
					"Вы набрали",style);
			}
			
		}
	}
}
