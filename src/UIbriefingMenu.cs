/*
 * Draws the briefing screen's back button on every GUI pass. When pressed, it sends MainMenu up
 * the hierarchy and deactivates the mission map object. Layout is worked out again from the
 * current screen on each pass.
 */
using UnityEngine;

public class UIbriefingMenu : MonoBehaviour {

	public GameObject MissionMapObj;
	
	public GUISkin customSkin;
	
	public float buttonWidthDivider;
	
	public float buttonHeightDivider;
	
	public float topPos;
	
	public float leftPos;
	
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
	

	public UIbriefingMenu () {

		buttonWidthDivider = 8;
		
		buttonHeightDivider = 12;

		topPos = 0.1f;

		leftPos = 0.1f;
		
	}
	

	public virtual void OnGUI () {

		sw = Screen.width;
		
		sh = Screen.height;
		
		// Width and height both divide Screen.width, so the button keeps a 3:2 shape; for example,
		// 960 wide gives 120 by 80.
		bw = Screen.width / buttonWidthDivider; //BW and H in same ratio
		
		bh = Screen.width / buttonHeightDivider;
		
		GUI.skin = customSkin;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
		
		GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
		
		GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / (16);
		
		GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / (16);

	// iPhone and Android players get a fixed font size of 10, while other platforms scale with
	// height; for example, 720 high gives 36.
	if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		GUI.skin.button.fontSize =  10;
	else{

		GUI.skin.button.fontSize = Screen.height / 20;	
	    }

		if (GUI.Button (new Rect(sw * leftPos,sh * topPos,bw,bh),"<")) {
						SendMessageUpwards("MainMenu", 0);
			// MissionMapObj must be assigned, and it is turned off after the menu message is sent.
			MissionMapObj.active = false;
			}

	} 

	
   public virtual void Main () {
     
   } 

}
