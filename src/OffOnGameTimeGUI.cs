/*
 * Flashes a GUITexture icon every flashDelay seconds of game time, using either a pause or a
 * fast-forward texture pair as usePause selects. StartFlashingMenuButton switches to the
 * fast-forward pair, StopFlashing returns to the pause pair lit off, and Pause lights the current
 * pair without touching the timer.
 */
using UnityEngine;

public class OffOnGameTimeGUI : MonoBehaviour 
{
	public Texture2D pauseTextureOn;
	public Texture2D pauseTextureOff;
	public Texture2D ffTextureOn;
	public Texture2D ffTextureOff;
	
	public bool usePause = true;
	public bool flash = true;
	public float flashDelay = 1.0f;
	
	float myTime;
	bool isOn;	
	
	public void Start()
	{
		//set size of game texture
		Rect inset = gameObject.guiTexture.pixelInset;
		// Integer division sizes the icon from screen width: at 1024 pixels it is 64 by 64, and
		// the -32 offsets centre it on the object's position.
		inset.width = Screen.width/16;
		inset.height = Screen.width/16;
		
		//set position on screen
		inset.x = -Screen.width/32;
		inset.y = -Screen.width/32;
		gameObject.guiTexture.pixelInset = inset;
	}
	
	public void Update() 
	{
		if (flash) 
			if (Time.time > myTime) 	
			{
				myTime = Time.time + flashDelay;
				flip();
			}
	}
	
	public void flip()
	{
		if (isOn)
			TurnGUILightOff();
		else
			TurnGUILightOn();
	}	
	
	public void TurnGUILightOff()
	{
		if (usePause)
			guiTexture.texture = pauseTextureOff;
		else
			guiTexture.texture = ffTextureOff;
		isOn = false;
	}
	
	public void TurnGUILightOn()
	{
		if (usePause)
			guiTexture.texture = pauseTextureOn;
		else
			guiTexture.texture = ffTextureOn;		
		isOn = true;
	}		
	
	public void StartFlashingMenuButton()
	{
		usePause	= false;
		flash 		= true;
	}
	
	public void StopFlashing()
	{
		flash = false;
		usePause = true;
		TurnGUILightOff();
	}
	
	public void Pause()
	{
		TurnGUILightOn();		
	}
}
