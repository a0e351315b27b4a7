using UnityEngine;

[System.Serializable]
public class JoystickSensSlider : MonoBehaviour
{
	public float scaleFactor = 5.0F;
	
	//Mouse movement restriction
	public Transform endstopL;
	public Transform endstopR;
	public Transform knob;
	public float endPad = 0.1F;
	
	//Touch event handling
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
	
	private bool activated = false;
 
	public float tolMargin = 0.2F;
 
	public virtual void  Start (){
		knob = transform.FindChild("Knob");
		endstopL = transform.FindChild("LeftStop");
		endstopR = transform.FindChild("RightStop");
		
		// Starts from the tilt setting although joystick sensitivity is written too; both always
		// get the same value here.
		sliderValue = INIT.TiltSensitivity;
		
		if(endstopL && endstopR && knob)
		{
			// Floored so the division by dist never hits zero when the stops coincide.
			dist = Mathf.Max(1e-6F, Vector3.Magnitude(endstopR.position - endstopL.position));
			SetSlider(sliderValue);
		}
	}
 
 	//Alias function to bypass naming conflict when listener patches updateHUDitems method
	public virtual void  LoadAH (){
		// Re-runs Start to re-read the stops and INIT value.
		Start();
	}
 
	public virtual void  Update (){
		if(activated)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) //doesn't matter whether touches or mouse events, use of .touches and .Event static class produces no errors
			{//Mobile will always receive input via touch screen
				if (Input.touchCount == 1){//count touch instances
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				
						if (Physics.Raycast(ray, out hit))
						{
							if(hit.transform == transform)
							{
								// Maps hit distance from the left stop to 0..1, stretched by
								// endPad at both ends so the extremes are reachable. With endPad
								// 0.1 and dist 2, a hit 0.2 from the stop gives 0.1*1.2-0.1 =
								// 0.02.
								rawValue = Mathf.Clamp01(Mathf.Max(1e-6F, Vector3.Magnitude(endstopL.position - hit.point))/dist * (1 + 2*endPad) - endPad);
								// Ignores hits more than tolMargin from the current value, so the
								// knob must be dragged, not jumped to.
								if(Mathf.Abs(rawValue - sliderValue) < tolMargin)
								{	
									// Value 0 puts the knob at +dist/2 and 1 at -dist/2, so the
									// knob's local x runs opposite to the value.
									float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, rawValue);
									Vector3 tempPosition = knob.localPosition; //returns new Vector3
									tempPosition.x = scaledTouchPos;
									knob.localPosition = tempPosition; //accepts new Vector3
									
									sliderValue = rawValue;
									
									INIT.JoystickSensitivity = sliderValue;
									INIT.TiltSensitivity = sliderValue;
								}
							}//end transform matched collider
						}//end raycast
					}//end touchphase
				}//end touchcount
			}//end platform
			else
			{//Workstation/Desktop environment will always receive input via mouse			
				if (Input.GetMouseButton(0)){//left button is down				
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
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
							}
						}//end transform matched collider
					}//end raycast
				}//end mousebutton
			}//end platform
		}//end activated
	}
	
	/// <summary>
	/// Unlike SetSlider, this also updates sliderValue, which the tolerance check compares against.
	/// </summary>
	public virtual void  InitSlider ( float sValue  ){
		//takes sValue in as normalized scalar, not in INIT stored values
		float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, sValue);
		Vector3 tempPosition = knob.localPosition; //returns new Vector3
		tempPosition.x = scaledTouchPos;
		knob.localPosition = tempPosition; //accepts new Vector3
		
		sliderValue = sValue;
	}
	
	/// <summary>
	/// Moves the knob only; sliderValue keeps its old value.
	/// </summary>
	public virtual void  SetSlider ( float sValue  ){
		//takes sValue in as normalized scalar, not in INIT stored values
		float scaledTouchPos = Mathf.Lerp(dist/2, -dist/2, sValue);
		Vector3 tempPosition = knob.localPosition; //returns new Vector3
		tempPosition.x = scaledTouchPos;
		knob.localPosition = tempPosition; //accepts new Vector3
	}

	public virtual void  Activate (){
		activated = true;
	}
	
	public virtual void  Deactivate (){
		activated = false;
	}
}
