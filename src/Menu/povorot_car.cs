/*
 * Slides car along z between two lanes, 0.5 and -1.68, at skorpovorota units per second, and levo
 * chooses the target lane. When "upravlenie" is 0 or missing, horizontal swipe movement sets levo.
 * Otherwise, holding on the left or right half of the screen sets it.
 */
using UnityEngine;

public class povorot_car : MonoBehaviour {
	
	public Transform car;
	private bool levo;
	private int j;
	private float povorot;
	private bool palec;
	public GameObject strelkaL;
	public GameObject strelkaR;
	private Ray ray;
	private RaycastHit hit;
	private int sens;
	private int sens2;
	private float dpi;
	private float skorpovorota=15f;
	/// <summary>
	/// Integer division of the width: a width of 1081 gives 540.
	/// </summary>
	private float scren=Screen.width/2;

	void Start () {
		dpi=Screen.dpi;
		// Swipe threshold by screen dpi. For example, 320 dpi gives a sens of 20 and a sens2 of
		// 19.
		sens=16;
		if (dpi>450){
			
		}
		else if (dpi>400){
			sens=26;
		}
		else if (dpi>350){
			sens=23;
		}
		else if (dpi>300){
			sens=20;
		}
		else if (dpi>240){
			sens=16;
		}
		else if (dpi<200){
			sens=13;
		}
		
		sens2=sens-1;
		if(PlayerPrefs.GetInt("upravlenie")==0)
		{palec=true;
			Destroy (strelkaL);
			Destroy (strelkaR);
		}else{
			palec=false;
		}
	}
	

	void Update () {
		
		if(!levo)
			{if(car.position.z<0.5f){
			car.position=Vector3.MoveTowards(car.position, new Vector3(car.position.x, 0f, 0.5f), skorpovorota*Time.deltaTime);
			}
			}
		
		if(levo)
		{if(car.position.z>-1.68f){
		car.position=Vector3.MoveTowards(car.position, new Vector3(car.position.x, 0f, -1.68f), skorpovorota*Time.deltaTime);
			}
		}
		
		if(palec){
			if (Input.touchCount>0) 
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Moved) 
				{var velocity=Input.GetTouch(0).deltaPosition;
					povorot+=velocity.x;	
					// The total is clamped to ±sens, so a lane switch needs it to sit within one
					// unit of the clamp edge.
					if (povorot>sens){
						povorot=sens;
					}
					if (povorot< -sens){
						povorot=-sens;
					}
					
					// j counts moved frames and is never reset, so the first five moves cannot
					// switch lanes.
					j++;
					if (povorot< -sens2 && velocity.x<0f && j>5){
						levo=true;
					}
					if (povorot>sens2 && velocity.x>0f && j>5){
						levo=false;
					}
				}
			}
		}
		else{
		if(Input.GetMouseButton(0))
			{if(Input.mousePosition.x>scren){
				levo=false;
			}
			if(Input.mousePosition.x<scren){
			levo=true;
			}
			}
		}
		
	}
}
