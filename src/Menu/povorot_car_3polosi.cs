/*
 * Slides the car between three lanes along z (-3.2, -0.6 and 2) at a fixed height of -3.7, keeping
 * its x. A saved control setting picks one of two inputs each frame. One is a tap on the left or
 * right half of the screen. The other is a horizontal swipe whose threshold depends on screen dpi.
 * Both inputs only change the lane index, and Update moves the car toward that lane.
 */
using UnityEngine;

public class povorot_car_3polosi : MonoBehaviour {
	
	public Transform car;
	public GameObject strelkaL;
	public GameObject strelkaR;
	/// <summary>
	/// Lane index, kept between -1 and 1 by every input check; 0 is the middle lane at z -0.6.
	/// </summary>
	private int posicia;
	private Ray ray;
	private RaycastHit hit;
	private bool najato;
	private bool palec;
	private float povorot;
	private int j;
	/// <summary>
	/// Per-frame horizontal finger movement, in pixels, that counts as a swipe; for example, a 420
	/// dpi screen gives 8.
	/// </summary>
	private int sens;
	private float touchc;
	private float touchdp;
	private float dpi;
	private float screnx=Screen.width/2;
	private float ojidanie=0.1f;
	
	void Start () {
		
		dpi=Screen.dpi;
		sens=5;
		if (dpi>450){
			
		}
		else if (dpi>400){
			sens=8;
		}
		else if (dpi>350){
			sens=7;
		}
		else if (dpi>300){
			sens=6;
		}
		else if (dpi>240){
			sens=5;
		}
		else if (dpi<200){
			sens=4;
		}
		

				// Setting 0 selects swipe control, so the on-screen arrow objects are removed.
				if(PlayerPrefs.GetInt("upravlenie")==0)
				{palec=true;
					Destroy (strelkaL);
					Destroy (strelkaR);
				}else{
					palec=false;
				}
	}
	

	void Update () {
		if(posicia==0){
			// Moves at 15 units per second, so a lane change of 2.6 units takes about 0.17
			// seconds.
			car.position=Vector3.MoveTowards(car.position, new Vector3(car.position.x, -3.7f, -0.6f), 15f*Time.deltaTime);
		}else if(posicia==1){
			car.position=Vector3.MoveTowards(car.position, new Vector3(car.position.x, -3.7f, 2f), 15f*Time.deltaTime);
		}else if(posicia==-1){
			car.position=Vector3.MoveTowards(car.position, new Vector3(car.position.x, -3.7f, -3.2f), 15f*Time.deltaTime);
		}
		if(palec){
			UprPal();
		}else{
			UprKnop();
		}
	}
	
	void UprKnop(){
		touchc=Input.touchCount;
		if(touchc>0f){
			// The latch lets one touch shift only one lane until that touch ends.
			if(!najato){
				najato=true;
				if(Input.mousePosition.x<screnx && posicia>-1){
					posicia-=1;
				}else
			if(Input.mousePosition.x>screnx && posicia<1){
				posicia+=1;				
			}
			}
			
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				najato=false;
			}
		}
	}
	void UprPal(){
		if(Input.touchCount==0){
			return;
		}
		touchdp=Input.GetTouch(0).deltaPosition.x;
		// After a swipe, 0.1 seconds must pass and the finger must nearly stop (delta 0 or ±1)
		// before another swipe counts.
		if(najato){
			ojidanie-=Time.deltaTime;
			if(ojidanie<0f && (touchdp==0f | touchdp==1f | touchdp==-1f)){
				ojidanie=0.1f;
				najato=false;
			}
		}
		if(!najato){
			if (touchdp>sens){if(posicia<1){posicia+=1; najato=true;}}
			else if(touchdp<-sens &&posicia>-1){posicia-=1; najato=true;}
		}
		if(touchdp>0f && touchc<0f){
			najato=false;
		}else if(touchdp<0f && touchc>0f){
			najato=false;
		}
		touchc=Input.GetTouch(0).deltaPosition.x;
		if(Input.GetTouch(0).phase == TouchPhase.Ended){
			najato=false;
		}
	}
}
