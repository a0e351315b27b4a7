/*
 * Draws one back button on every GUI pass and sends AllLevelsDone up the hierarchy when it is
 * pressed. Sizes and positions are worked out again from the current screen on each pass.
 */
using UnityEngine;

public class UIFInalScreen : MonoBehaviour {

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
	

	public UIFInalScreen () {

		buttonWidthDivider = 8;
		
		buttonHeightDivider = 12;

		topPos = 0.1f;

		leftPos = 0.1f;
		
	}
	

	public virtual void OnGUI () {

		sw = Screen.width;
		
		sh = Screen.height;
		
		// Both sizes divide the width, giving a 3:2 button; for example, 960 wide gives 120 by 80
		// pixels.
		bw = Screen.width / buttonWidthDivider; //BW and H in same ratio
		
		bh = Screen.width / buttonHeightDivider;
		
		GUI.skin = customSkin;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		// Slider sizes are set on the skin even though this screen draws only a button.
		GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
		
		GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
		
		GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / (16);
		
		GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / (16);
		
		GUI.contentColor = Color.white;
		
		GUI.skin.button.fontSize =  10;
		


		// With the default values, the button sits 10% in from the left and the top.
		if (GUI.Button (new Rect(sw * leftPos,sh * topPos,bw,bh),"<"))
			SendMessageUpwards("AllLevelsDone", 0);


	} 

	
   public virtual void Main () {
     
   } 

}
