/*
 * Draws the control-settings screen on every GUI pass. It has a back button, and three buttons
 * that choose tilt or a left- or right-side joystick and then return to the main menu. A slider
 * writes joystick sensitivity between 0 and 1 straight into INIT. All positions are fractions of
 * the current screen size.
 */
using UnityEngine;

public class UIcontrolsMenu : MonoBehaviour {
	
	public GUISkin customSkin;
	
	public float buttonWidthDivider;
	
	public float buttonHeightDivider;
	
	public float leftPos;
	
	public float rightPos;
	
	public float vertGap;
	
	public float topPos;
	
	public static float GUIboxX;
	
	public static float GUIboxY;
	
	public static float GUIboxWidth;
	
	public static float GUIboxHeight;
	
	private float screenCentreX;
	
	private float screenCentreY;
	
	private float sw;
	
	private float sh;
	
	private float bw;
	
	private float bh;
	
	public UIcontrolsMenu () {

		buttonWidthDivider = 8;
		
		buttonHeightDivider = 12;
		
		leftPos = 0.1f;
		
		// rightPos defaults to the same 0.1 as leftPos, so the left and right buttons share one
		// column unless it is changed in the inspector.
		rightPos = 0.1f;
		
		vertGap = 0.2f;	
		
		topPos = 0.1f;
		
	}
	
	
	public virtual void OnGUI () {
	
		sw = Screen.width;
		
		sh = Screen.height;
		
		bw = Screen.width / buttonWidthDivider; //BW and H in same ratio
		
		bh = Screen.width / buttonHeightDivider;
		
		GUI.skin = customSkin;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	
		GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
		
		GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
		
		GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / (16);
		
		GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / (16);
		
		GUI.contentColor = Color.white;

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
				GUI.skin.button.fontSize =  10;
		else{
			
		// On platforms other than iPhone and Android, the font scales with screen height; for
		// example, 1080 high gives 54.
		GUI.skin.button.fontSize = Screen.height / 20;	

			}

		if (GUI.Button (new Rect(sw *leftPos,sh * topPos,bw,bh),"<"))
			SendMessageUpwards("MainMenu", 0);
		
		// Accelerometer array
		
		if (GUI.Button (new Rect(sw *rightPos,sh * 0.05f,bw,bh),"USE TILT")){
			// Each choice sends its setting message and then MainMenu, so the screen closes after
			// one pick.
			SendMessageUpwards("UseTiltControl", 0);
			SendMessageUpwards("MainMenu", 0);
			}
		
		// With the defaults, the tilt button's top is at 5% of the height and both joystick
		// buttons are at 25%, because vertGap adds 0.2.
		if (GUI.Button (new Rect(sw *leftPos,sh * (0.05f+vertGap),bw,bh),"USE JOYSTICK LEFT")){
			// The joystick side goes as the message argument, in place of the 0 the other buttons
			// send.
			SendMessageUpwards("UseJoystickControl", JoystickSide.Left);
			SendMessageUpwards("MainMenu", 0);
			}
		
		if (GUI.Button (new Rect(sw *rightPos,sh * (0.05f+vertGap),bw,bh),"USE JOYSTICK RIGHT")){
			SendMessageUpwards("UseJoystickControl", JoystickSide.Right);
			SendMessageUpwards("MainMenu", 0);
			}
		
		// The slider spans 80% of the width and is centred; for example, 1000 wide gives width 800
		// and x 100, with its top at 80% of the height.
		GUIboxWidth = Screen.width * 0.8f;
		
		GUIboxHeight = Screen.height * 0.2f;
		
		// Screen Center
		GUIboxX = (Screen.width - GUIboxWidth) / 2;
		
		GUIboxY = Screen.height * 0.8f;
		
		// The returned value is stored on every pass, so dragging changes INIT.JoystickSensitivity
		// at once.
		INIT.JoystickSensitivity = GUI.HorizontalSlider (new Rect(GUIboxX, GUIboxY, GUIboxWidth, GUIboxHeight), INIT.JoystickSensitivity, 0, 1);
	} 

	
   public virtual void Main () {
     
   } 
   
} 
