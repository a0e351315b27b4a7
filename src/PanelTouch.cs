/*
 * Turns a touch or primary click into a raycast from the HUD camera. Hitting an object named Abort
 * starts the quit sequence, and any other hit is sent Selected. On desktop, Fire4 broadcasts
 * RemoteStart and the middle mouse button or Fire3 also starts quitting. DelayedQuit resets the
 * time scale, broadcasts StopFlashing and PanelLightOn, then sends Quit upward after the delay.
 * The quit flag lets it run once, and clearing inputON stops later input. Pausing broadcasts
 * ActivateSwitch and sends FreezeTime upward one frame later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PanelTouch : MonoBehaviour
{
	public Camera GUIcameraObj;
	
	private Ray ray;
	private Ray ray1;
	private RaycastHit hit;
	private RaycastHit hit1;
	
	private string name = string.Empty;
	private string name1 = string.Empty;
	
	private bool inputON;
	
	bool inIOS;
	bool quit;
	
	void Start()
	{
	 	// Touch handling covers Android as well as iOS, despite the flag's name.
	 	inIOS = ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android );
		
		// Replaces the inspector camera only when an object named HUDCamera with a camera is
		// found.
		if (GameObject.Find("HUDCamera") && GameObject.Find("HUDCamera").camera) GUIcameraObj = GameObject.Find("HUDCamera").camera;
		inputON = true;
	 } 
	 
	 void Update()
	{
		if (inputON)
		 {
			if (inIOS)
			 {
				// Only a single finger counts, so a tap made while a second finger is down selects
				// nothing.
				if (Input.touchCount == 1)
				  {
                    Touch theTouch = Input.GetTouch(0);
                    if (theTouch.phase == TouchPhase.Began)
				     {
				     	ray = GUIcameraObj.ScreenPointToRay(theTouch.position); 
				 		if (Physics.Raycast(ray, out hit))
				  		 {
							if (hit.transform.name == "Abort") 
							 {
							 	StartCoroutine(DelayedQuit(0.1f));
							 	inputON = false;
							 }
							 else hit.transform.SendMessage("Selected", 0, SendMessageOptions.DontRequireReceiver);
						 }
					 }
				 } // one finger touch
			}
			else
			 {
      		 	if (Input.GetButtonDown("Fire1"))
      		 	 {
            		ray = GUIcameraObj.ScreenPointToRay (Input.mousePosition);     // Finds the exact point where the mouse is
					
				 	if (Physics.Raycast(ray, out hit)) 				           // Fires an invisible "ray" out to this mouse position
				 	 {
						if (hit.transform.name == "Abort")
						 {
                     	    transform.root.BroadcastMessage("StopFlying", SendMessageOptions.DontRequireReceiver);
							StartCoroutine(DelayedQuit(0.1f));
							inputON = false;
						 }
						 else hit.transform.SendMessage("Selected", 0, SendMessageOptions.DontRequireReceiver);
					 }
				 }
			
				if (Input.GetButtonDown("Fire4"))
				 {
					BroadcastMessage ("RemoteStart");
				 }
				
				if (Input.GetMouseButton (2) || Input.GetButtonDown("Fire3"))
				{
				    StartCoroutine(DelayedQuit(0.1f));
					inputON = false;
				}	
			
			 }
		}
			
	} //End Update
	
	public IEnumerator DelayedQuit(float delay)
 	 {
 		if (!quit)
		 {
			quit = true;
         	Time.timeScale = 1.0f;
         	BroadcastMessage("StopFlashing");
			BroadcastMessage("PanelLightOn");
         	yield return new WaitForSeconds(delay);
         	SendMessageUpwards("Quit", 0, SendMessageOptions.DontRequireReceiver);
		 }
     } 
		
	public void Pausing() { StartCoroutine(ActivateContinueSwitch()); }

	public IEnumerator ActivateContinueSwitch()
	 {
		BroadcastMessage ("ActivateSwitch");
		// The one-frame wait lets receivers handle ActivateSwitch before FreezeTime is sent.
		yield return null;
		SendMessageUpwards("FreezeTime");
	 }

	 public void DeactivateContinueSwitch()
	 {
		BroadcastMessage ("DeactivateSwitch");
	 } 

}
