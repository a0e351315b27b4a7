/*
 * Draws the main menu on every OnGUI call as six buttons in two columns of three rows, sized from
 * the screen width and the divider fields. Each button sends a different message, such as
 * BriefingMenu, MissionMenu or HelpMenu, to this object and its parents. Two buttons change shared
 * state first: one sets the mission map object's active flag and the other sets INIT.onMission.
 */
using UnityEngine;

[System.Serializable]
public class UImainMenu : MonoBehaviour
{	
			/// <summary>
			/// The MISSION BRIEFING button sets this object active; if the field is left
			/// unassigned, that press throws before BriefingMenu is sent.
			/// </summary>
			public GameObject MissionMapObj;
			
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
	
	// Mobile players get a fixed size of 10; elsewhere the size follows screen height, so 720 high
	// gives 36.
	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 10;
	else GUI.skin.button.fontSize = Screen.height / 20;
	
	//**********************************************************************************************************
	//**********************************************************************************************************
	//**********************************************************************************************************


	// preset button declarations start at top left, working down then moving to next column on the right
	
		if(GUI.Button(new Rect(sw*leftPos, sh * 0.05f, bw, bh), "MISSION BRIEFING"))
	{
	   
	   MissionMapObj.active = true;
	   SendMessageUpwards("BriefingMenu",0);
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh * 0.05f, bw, bh), "CHECK LOGBOOK"))
	{
	   
	   SendMessageUpwards("LogbookMenu",0);
	}

	if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap), bw, bh), "START MISSION"))
	{
	   // Set before MissionMenu is sent; SendMessageUpwards calls receivers at once, so they
	   // already see the flag as true.
	   INIT.onMission = true;
	   SendMessageUpwards("MissionMenu",0);
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap), bw, bh), "CHANGE OPTIONS"))
	{
	   SendMessageUpwards("OptionsMenu",0);
	}
	
		// Third row: with the default vertGap of 0.2 it sits at 45 percent of screen height, below
		// the rows at 5 and 25 percent.
		if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap*2), bw, bh), "EASY PRACTICE"))
	{
	   SendMessageUpwards("PracticeMenu",0);
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap*2), bw, bh), "HELP & ADVICE"))
	{
	   SendMessageUpwards("HelpMenu",0);
	}
	}
}
