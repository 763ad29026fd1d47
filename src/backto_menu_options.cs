/*
 * Each frame, pressing Escape loads the scene at build index 0.
 */
using UnityEngine;

public class backto_menu_options : MonoBehaviour
{
		
	void Update ()
	{
	
	if(Input.GetKeyDown(KeyCode.Escape)){
		Application.LoadLevel(0);
		}
	}
}
