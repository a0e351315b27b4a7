/*
 * Draws the mission menu on every OnGUI call: a small back button in the top-left corner, plus
 * four difficulty buttons and a briefing button on a two-column grid. Each difficulty button sends
 * SetLOD with its LODis value and then RunMission to this object and its parents. The back button
 * hides the mission map object and the briefing button shows it.
 */
using UnityEngine;

[System.Serializable]
public class UImissionMenu : MonoBehaviour
{	
			public GameObject MissionMapObj;
			
			public GUISkin customSkin;
		
		// public function
		
		public float buttonWidthDivider = 8.0f;
		public float buttonHeightDivider = 12.0f;
		
	 	public float leftPos = 0.1f;
	 	public float rightPos = 0.1f;
		public float vertGap = 0.2f;
		
		private float topPos = 0.1f;
		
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
	
	GUI.contentColor = Color.white;
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 10;
		else GUI.skin.button.fontSize = Screen.height / 20;
		
	//**********************************************************************************************************
	//**********************************************************************************************************
	//**********************************************************************************************************

		// preset button declarations start at top left, working down then moving to next column on the right
		
		if(GUI.Button(new Rect(sw*0.01f, sh * 0.01f, bw/6, bh/4), "<"))
	{
	
	   // The back button is bw/6 by bh/4, which at 1280 wide is about 26.7 by 26.7, a square.
	   // SendMessageUpwards runs receivers synchronously, so MainMenu is handled before the map is
	   // hidden.
	   SendMessageUpwards("MainMenu",0);
	   MissionMapObj.active = false;
	}
	
	
		if(GUI.Button(new Rect(sw*leftPos, sh * 0.05f, bw, bh), "EASY"))
	{
	   // SetLOD goes before RunMission so the mission starts at the chosen level; swapping the two
	   // calls would start it with whatever level was set before.
	   SendMessageUpwards("SetLOD",LODis.Easy);
	   SendMessageUpwards("RunMission",0);
	}
	
		if(GUI.Button(new Rect(sw*rightPos, sh * 0.05f, bw, bh), "BRIEFING"))
	{
	   
	   MissionMapObj.active = true;
	   SendMessageUpwards("BriefingMenu",0);
	}

	// The right cell of this row stays empty; EASY and BRIEFING fill the top row, with HARD on the
	// left and EXTREME on the right of the bottom row.
	if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap), bw, bh), "MEDIUM"))
	{
	   SendMessageUpwards("SetLOD", LODis.Medium);
	   SendMessageUpwards("RunMission",0);
	}
	
	if(GUI.Button(new Rect(sw*leftPos, sh*(0.05f + vertGap*2), bw, bh), "HARD"))
	{
	   SendMessageUpwards("SetLOD",LODis.Hard);
	   SendMessageUpwards("RunMission",0);
	}
	
	if(GUI.Button(new Rect(sw*rightPos, sh*(0.05f + vertGap*2), bw, bh), "EXTREME"))
	{
	   SendMessageUpwards("SetLOD",LODis.Extreme);
	   SendMessageUpwards("RunMission",0);
	}
	}
}
