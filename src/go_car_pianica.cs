/*
 * Moves this object and the car at a fixed 9 units per second. Here, speed only scales the score
 * added every fifth frame and the X label, and it rises by one every 1000 frames.
 */
using UnityEngine;

public class go_car_pianica : MonoBehaviour
{
	public Transform car;
	int schet=0;
	int guispeed;
	int speed=1;
	int ojidanie=0;
	public static int score=0;
	
	GUIStyle style = new GUIStyle();
	void Start()
	{
		style.fontSize=30;
		style.normal.textColor=Color.white;
		style.alignment=TextAnchor.MiddleCenter;
		
		
	}
	void Update ()
	{
		transform.Translate(0,9*Time.deltaTime,0);
		car.transform.Translate(0,0,-9*Time.deltaTime);
		ojidanie++;
		if(ojidanie==5){
			score=score+speed;
			ojidanie=0;
		}
		schet++;
		if(schet==1000){
			schet=0;
			speed=speed+1;
		}
	}
	void OnGUI(){
			GUI.Label (new Rect (Screen.width*0.9f,Screen.height/30,20,20), 
						"X"+speed.ToString(),style);
			GUI.Label (new Rect (Screen.width*0.9f,Screen.height/10,20,20), 
						score.ToString(),style);
	}
}
