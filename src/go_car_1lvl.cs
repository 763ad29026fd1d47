/*
 * Uses the same frame-counted movement and scoring as go_car, and also moves the sneg transform
 * once at each of three displayed speed thresholds.
 */
using UnityEngine;

public class go_car_1lvl : MonoBehaviour
{
	public Transform car;
	int schet=0;
	int guispeed;
	public Transform sneg;
	int speed=5;
	public int mnojitel=4;
	int ojidanie=0;
	public static int score=0;
	bool s5=true;
	bool s10=true;
	bool s15 =true;
	GUIStyle style = new GUIStyle();
	void Start()
	{
		style.fontSize=30;
		style.normal.textColor=Color.white;
		style.alignment=TextAnchor.MiddleCenter;
		// If the key is absent, there is no fallback here, so speed keeps its initializer of 5.
		if(PlayerPrefs.HasKey("starting_speed")){
			speed=PlayerPrefs.GetInt("starting_speed")+mnojitel;
			
		}
		
	}
	void Update ()
	{
		snegGo();
		transform.Translate(0,speed*Time.deltaTime,0);
		car.transform.Translate(0,0,(-speed)*Time.deltaTime);
		ojidanie++;
		if(ojidanie==5){
			score=score+(speed-mnojitel);
			ojidanie=0;
		}
		schet++;
		if(schet==1000){
			schet=0;
			speed=speed+1;
		}
	}
	void snegGo(){
		// guispeed is only set in OnGUI, so this reads the previous GUI pass and sees 0 before the
		// first one. The thresholds are checked from highest to lowest, and each flag limits its
		// move to one occurrence. If the displayed speed already starts above 9, the lower moves
		// never run.
		if(guispeed>14){
			if(s15){
				Debug.Log("s15");
				sneg.position=new Vector3(transform.position.x-10,sneg.position.y, sneg.position.z);
			}
			s15=false;
		}else
		if(guispeed>9){
			if(s10){
				Debug.Log("s10");
				sneg.position=new Vector3(transform.position.x-7,sneg.position.y, sneg.position.z);
			}
			s10=false;
		}else 
			if(guispeed>4){
			if(s5){
				Debug.Log("s5");
				sneg.position=new Vector3(transform.position.x-26,sneg.position.y, sneg.position.z);
			}
			s5=false;
		}
	}
	void OnGUI(){
		guispeed=speed-mnojitel;
		GUI.Label (new Rect (Screen.width*0.9f,Screen.height/30,20,20), 
			"X"+guispeed.ToString(),style);
		
		GUI.Label (new Rect (Screen.width*0.9f,Screen.height/10,20,20), 
			score.ToString(),style);
	}
}
