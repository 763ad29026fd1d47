/*
 * Moves this object and the car transform forward each frame at a speed that rises over time, adds
 * to a static score that other scripts read, and draws the multiplier and score near the top
 * right.
 */
using UnityEngine;

public class go_car : MonoBehaviour
{
	public Transform car;
	int schet=0;
	int guispeed;
	int speed=5;
	public int mnojitel=4;
	int ojidanie=0;
	public static int score=0;
	
	GUIStyle style = new GUIStyle();
	void Start()
	{
		style.fontSize=30;
		style.normal.textColor=Color.white;
		style.alignment=TextAnchor.MiddleCenter;
		if(PlayerPrefs.HasKey("starting_speed")){
			// The stored starting speed plus mnojitel; for example, a stored 3 with mnojitel 4
			// gives speed 7, which is shown as X3 and adds 3 to the score every fifth frame.
			speed=PlayerPrefs.GetInt("starting_speed")+mnojitel;
			
		}else{
			speed=1+mnojitel;
		}
		
	}
	void Update ()
	{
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
	void OnGUI(){
		guispeed=speed-mnojitel;
					GUI.Label (new Rect (Screen.width*0.9f,Screen.height/30,20,20), 
						"X"+guispeed.ToString(),style);
		
			GUI.Label (new Rect (Screen.width*0.9f,Screen.height/10,20,20), 
						score.ToString(),style);
	}
}
