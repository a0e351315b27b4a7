using UnityEngine;

/// <summary>
/// Practice screen; each dam sends RunPracticeLevel with its own scene number, 3 to 5.
/// </summary>
[System.Serializable]
public class UIpracticeMenu : MonoBehaviour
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
	bh = Screen.width / buttonHeightDivider;	
	
	//*****************************************************
	
	GUI.skin = customSkin;
	
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
	GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
	GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / 16;
	GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / 16;
	
	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 10;
	else GUI.skin.button.fontSize = Screen.height / 20;
	
	//**********************************************************************************************************
	//**********************************************************************************************************
	//**********************************************************************************************************

		// preset button declarations start at top left, working down then moving to next column on the right
		
		if(GUI.Button(new Rect(sw*leftPos, sh * 0.05f, bw, bh), "< MAIN MENU"))
	{
	  	
	   SendMessageUpwards("MainMenu",0);
	   
	}
	
	
		if(GUI.Button(new Rect(sw*rightPos, sh * 0.05f, bw, bh), "MOHNE"))
	{
	  	
	   SendMessageUpwards("RunPracticeLevel",3);
	   
	}

	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap), bw, bh), "EDER"))
	{
	   
	   SendMessageUpwards("RunPracticeLevel",4);
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap*2), bw, bh), "SORPE"))
	{
	   
	   SendMessageUpwards("RunPracticeLevel",5);
	}
	}
}
