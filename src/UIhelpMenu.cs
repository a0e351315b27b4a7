/*
 * Draws the help screen on every OnGUI call. Each call recomputes screen size and button size,
 * sets slider sizes and a platform-dependent button font on the custom skin, and lays out six
 * buttons in two columns of three rows. The top-left button sends MainMenu to this object and its
 * parents.
 */
using UnityEngine;

[System.Serializable]
public class UIhelpMenu : MonoBehaviour
{	
		public GUISkin customSkin;
		
		// public function
		
		public float buttonWidthDivider = 8.0f;
		public float buttonHeightDivider = 12.0f;
		
	 	public float leftPos = 0.1f;
	 	public float rightPos = 0.1f;
		public float vertGap = 0.2f;
		
		// NOT IN USE BUT REQUIRED
	 	
	 	// setting = static so it can be kept for future reference;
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
	
	////////////////////////////////////////////////
	
	public void OnGUI() {
	
	// screen width and height 
	
	sw = Screen.width;
	sh = Screen.height;

	//****************************************************
	
	//BUTTON PROPERTIES
	
	bw = Screen.width / buttonWidthDivider;
	// Both button sizes divide the screen width, not the height: at 1280 wide the defaults give
	// 160 by about 106.7. Width is an int and the divisor a float, so a zero divisor yields
	// infinity rather than an exception.
	bh = Screen.width / buttonHeightDivider;	
	
	//*****************************************************
	
	GUI.skin = customSkin;
	
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	// These writes go into customSkin itself, so other components drawing with the same skin see
	// them; 1280 / 16 is integer division, giving 80.
	GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
	GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
	GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / 16;
	GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / 16;
	
	GUI.contentColor = Color.white;
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 10;
		else GUI.skin.button.fontSize = 30;
		
	//**********************************************************************************************************
	//**********************************************************************************************************
	//**********************************************************************************************************

		// preset button declarations start at top left, working down then moving to next column on the right
		
		if(GUI.Button(new Rect(sw*leftPos, sh * 0.05f, bw, bh), "< MAIN MENU"))
	{
	  	
	   SendMessageUpwards("MainMenu",0);
	   
	}
	
	
		if(GUI.Button(new Rect(sw*rightPos, sh * 0.05f, bw, bh), "FLYING THE PLANE"))
	{
	}

	// Row y is sh * (0.05 + vertGap * row); at 720 high with vertGap 0.2, the three rows sit at
	// 36, 180 and 324.
	if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap), bw, bh), "MOHNE DAM"))
	{
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap), bw, bh), "EDER DAM"))
	{
	}
	
	if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap*2), bw, bh), "SORPE DAM"))
	{
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap*2), bw, bh), "THE REAL DAMBUSTERS"))
	{
	}
	
	}
}
