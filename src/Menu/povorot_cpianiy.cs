/*
 * Moves the car sideways along its local x at a constant speed and flips direction on input. When
 * the control setting is nonzero, holding the mouse on either screen half sets the direction.
 * Otherwise a swipe past the dpi threshold sets it.
 */
using UnityEngine;

public class povorot_cpianiy : MonoBehaviour
{
	private bool levo;
	private float povorot;
	private bool palec;
	public Transform car;
	private float touchdp;
	private int sens;
	private float dpi;
	private float skorpovorota=5f;
	private float scren=Screen.width/2;
	
	void Start ()
	{
		dpi=Screen.dpi;
		sens=5;
		if (dpi>450){
			
		}
		else if (dpi>400){
			sens=3;
		}
		else if (dpi>350){
			sens=3;
		}
		else if (dpi>300){
			sens=2;
		}else if (dpi>240){
			sens=2;
		}
		else if (dpi<200){
			sens=2;
		}
		
		if (PlayerPrefs.GetInt("upravlenie")==0) {
			palec=true;
		}else{
			palec=false;
		}

	}
	
	void Update ()
	{
		// The car never stops; with levo false it drifts toward negative local x.
		if(!levo)
		{
			car.Translate(-skorpovorota*Time.deltaTime, 0f, 0f);
		}
		
		if(levo)
		{	
			car.Translate(skorpovorota*Time.deltaTime, 0f, 0f);
			
		}
		
		if(!palec){
			if(Input.GetMouseButton(0))
			{if(Input.mousePosition.x>scren){
				levo=false;
				
			}
			if(Input.mousePosition.x<scren){
				levo=true;
				
			}
			}
		}else if(Input.touchCount>0){
			
			touchdp=Input.GetTouch(0).deltaPosition.x;
			if(touchdp>sens){
				levo=false;
			}else if(touchdp< -sens){
				levo=true;
			}
		}
	}
}
