using UnityEngine;

/// <summary>
/// Logbook screen with a single back button that returns to the main menu.
/// </summary>
[System.Serializable]
public class UIlogbookMenu : MonoBehaviour
{	
		public GUISkin customSkin;
		
		// public function
		
		public float buttonWidthDivider = 8.0f;
		public float buttonHeightDivider = 12.0f;
		
	 	public float topPos = 0.1f;
	 	public float leftPos = 0.1f;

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
	// Height comes from width over the divider; at 1200 wide and divider 12 the button is 100
	// high.
	bh = Screen.width / buttonHeightDivider;	
	
	//*****************************************************
	
	GUI.skin = customSkin;
	
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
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
		
		if(GUI.Button(new Rect(sw*leftPos, sh * topPos, bw, bh), "<"))
	{
	  	
	   SendMessageUpwards("MainMenu",0);
	   
	}
	
	}
}
