/*
 * Draws the end-of-mission screen on every OnGUI call. It shows the high score and the current
 * score, read from LevelController statics, and the mission score stored by GameScore. It also
 * shows LevelController.messageEntry in a wide centred label and a RESET button. Pressing RESET
 * sends UIendReset to this object and its parents and hides the cursor, but the next OnGUI call
 * shows the cursor again.
 */
using UnityEngine;

[System.Serializable]
public class UIend : MonoBehaviour
{
		// 1. TEXTURES
		public Texture2D TextBackground;
		
		// 2. SKINS (needed for PC)
		public GUISkin customSkin;
		
		// 4. GUI BOX VARIABLES
	
		public float scoreCounter;
		public float gameScore;
		
/// <summary>
/// Stores the value drawn as Mission Score; it is floored only when drawn, so 1234.9 shows as 1234.
/// </summary>
public void GameScore( float gScore ) {	
	gameScore = gScore;
}

//*************************************************************************************************************

public void OnGUI() {
	
	// apply custom GUI skin
	
	GUI.skin = customSkin; 
	
	// show mouse
	
	Screen.showCursor = true;
	
	// TEXT STYLE
	
	GUI.skin.label.alignment = TextAnchor.MiddleLeft;
	GUI.contentColor = Color.white;
	GUI.skin.label.fontSize = Screen.width / 20;
	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 10;
	else GUI.skin.button.fontSize = Screen.height / 20;
	
	// BOX STYLE
	
	var bw1 = Screen.width * 0.5f;
	var bh1 = Screen.height / 8;
	
	// Screen.width / 2 is integer division, done before the float offsets are applied; at 1280
	// wide, bw1 is 640 and this x is 640 - 320 - 7.68 = 312.32.
	var centreBox1 = Screen.width / 2 - (bw1 / 2) - (Screen.width * 0.006f);
	
	var by  = Screen.height * 0.01f;
	
	GUI.Label (new Rect (centreBox1, by, bw1, bh1), "High Score : " + LevelController.highScore);

	bw1 = Screen.width * 0.5f;
	bh1 = Screen.height / 8;
	
	// Shifted right by a tenth of the width, which gives 640 - 320 + 128 = 448 at 1280 wide, while
	// the mission score row below sits at 321.28.
	var centreBox2 = Screen.width / 2 - (bw1 / 2) + (Screen.width * 0.1f);

	var by2  = Screen.height * 0.15f;
	
	scoreCounter = LevelController.score;
	GUI.Label (new Rect (centreBox2, by2, bw1, bh1), "Score : " + Mathf.Floor(scoreCounter));
	
	GUI.Label (new Rect (Screen.width / 2 - (bw1 / 2) + (Screen.width * 0.001f), Screen.height * 0.3f, bw1, bh1), "Mission Score : " + Mathf.Floor(gameScore));
	
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.contentColor = Color.white;
	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.label.fontSize = 20;
	else GUI.skin.label.fontSize = Screen.width / 60;
	
	var bw3 = Screen.width * 0.98f;
	var bh3 = Screen.height / 3;
	var centreBox3 = Screen.width / 2 - (bw3 / 2);
	var by3  = Screen.height * 0.6f;
	
	GUI.Label (new Rect (centreBox3, by3, bw3, bh3), LevelController.messageEntry);
	
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.contentColor = Color.blue;
	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GUI.skin.button.fontSize = 18;
	else GUI.skin.label.fontSize = Screen.width / 40;

	var bw = Screen.width / 8;
	var bh = Screen.height / 12;
	var bx = Screen.width * 0.87f;
	var by1  = Screen.height * 0.05f;
	
	if(GUI.Button(new Rect(bx, by1, bw, bh), "RESET"))
	{
	   // send message up 
	   SendMessageUpwards("UIendReset",0);
	   Screen.showCursor = false;
	}
}
}
