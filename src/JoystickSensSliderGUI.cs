using UnityEngine;

[System.Serializable]
public class JoystickSensSliderGUI : MonoBehaviour
{
	//Mouse movement restriction
	public Transform endstopL;
	public Transform endstopR;
	public Transform knob;
	public float endPad = 0.1F;
	
	//Touch event handling
	public Camera GUIcamera;
	private Ray ray;
	private RaycastHit hit;
	
	//Output
	private float sliderValue = 0.5F;
	
	//For simplicity & to minimize per-frame calculation effort:
	// Assume that component will always be a straight line.
	// Assume that player will only be moving slider back & forth either up or down from base.
	// As such, only calculate slider length once, and assume future values will always be defined as a function of initial length.
	private float rawValue;
	private float dist = 1.0F;
	
	/// <summary>
	/// Starts active, so input is read before any Activate call.
	/// </summary>
	public bool activated = true;
 
	public float tolMargin = 0.2F;
 
	public virtual void  Start (){
		// The Inspector camera is kept when no HUDCamera exists.
		if (GameObject.Find("HUDCamera") && GameObject.Find("HUDCamera").camera)
			GUIcamera = GameObject.Find("HUDCamera").camera;
		
		knob = transform.FindChild("Knob");
		endstopL = transform.FindChild("LeftStop");
		endstopR = transform.FindChild("RightStop");
		
		sliderValue = INIT.TiltSensitivity;
		
		if(endstopL && endstopR && knob)
		{
			dist = Mathf.Max(1e-6F, Vector3.Magnitude(endstopR.position - endstopL.position));
			SetSlider(sliderValue);
		}
	}
 
 	//Alias function to bypass naming conflict when listener patches updateHUDitems method
	public virtual void  LoadAH (){
		Start();
	}
 
	public virtual void  Update (){
		if(activated)
		{
			// Covers Android too; elsewhere input comes from the mouse through GUIcamera.
			if(Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) //doesn't matter whether touches or mouse events, use of .touches and .Event static class produces no errors
			{//Mobile will always receive input via touch screen
				if (Input.touchCount == 1){//count touch instances
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						ray = GUIcamera.ScreenPointToRay(Input.GetTouch(0).position);
				
						if (Physics.Raycast(ray, out hit))
						{
							if(hit.transform == transform)
							{
								// Same mapping as the world slider: distance from the left stop,
								// padded by endPad and clamped to 0..1.
								rawValue = Mathf.Clamp01(Mathf.Max(1e-6F, Vector3.Magnitude(endstopL.position - hit.point))/dist * (1 + 2*endPad) - endPad);
								if(Mathf.Abs(rawValue - sliderValue) < tolMargin)
								{	
									float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, rawValue);
									Vector3 tempPosition = knob.localPosition; //returns new Vector3
									tempPosition.x = scaledTouchPos;
									knob.localPosition = tempPosition; //accepts new Vector3
									
									sliderValue = rawValue;
									
									INIT.JoystickSensitivity = sliderValue;
				
									INIT.TiltSensitivity = sliderValue;
									
									// Also notifies parent objects that have methods with these
									// names; no receiver is required.
									SendMessageUpwards("JoystickSensitivity", sliderValue, SendMessageOptions.DontRequireReceiver);
									SendMessageUpwards("TiltSensitivity", sliderValue, SendMessageOptions.DontRequireReceiver);
								}
							}//end transform matched collider
						}//end raycast
					}//end touchphase
				}//end touchcount
			}//end platform
			else
			{//Workstation/Desktop environment will always receive input via mouse			
				if (Input.GetMouseButton(0)){//left button is down				
					ray = GUIcamera.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray, out hit))
					{
						if(hit.transform == transform)
						{
							rawValue = Mathf.Clamp01(Mathf.Max(1e-6F, Vector3.Magnitude(endstopL.position - hit.point))/dist * (1 + 2*endPad) - endPad);
							if(Mathf.Abs(rawValue - sliderValue) < tolMargin)
							{
											
								float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, rawValue);
								Vector3 tempPosition = knob.localPosition; //returns new Vector3
								tempPosition.x = scaledTouchPos;
								knob.localPosition = tempPosition; //accepts new Vector3
								
								sliderValue = rawValue;
								
								INIT.JoystickSensitivity = sliderValue;
								INIT.TiltSensitivity = sliderValue;
								
								SendMessageUpwards("JoystickSensitivity", sliderValue, SendMessageOptions.DontRequireReceiver);
								SendMessageUpwards("TiltSensitivity", sliderValue, SendMessageOptions.DontRequireReceiver);
							}
						}//end transform matched collider
					}//end raycast
				}//end mousebutton
			}//end platform
		}//end activated
	}
	
	public virtual void  InitSlider ( float sValue  ){
		//takes sValue in as normalized scalar, not in INIT stored values
		float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, sValue);
		Vector3 tempPosition = knob.localPosition; //returns new Vector3
		tempPosition.x = scaledTouchPos;
		knob.localPosition = tempPosition; //accepts new Vector3
		
		sliderValue = sValue;
	}
	
	public virtual void  SetSlider ( float sValue  ){
		//takes sValue in as normalized scalar, not in INIT stored values
		float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, sValue);
		Vector3 tempPosition = knob.localPosition; //returns new Vector3
		tempPosition.x = scaledTouchPos;
		knob.localPosition = tempPosition; //accepts new Vector3
		
		// Unlike the world slider, moving the knob here also stores the value in
		// INIT.TiltSensitivity.
		INIT.TiltSensitivity = sValue;
	}

	public virtual void  Activate (){
		activated = true;
	}
	
	public virtual void  Deactivate (){
		activated = false;
	}
}
