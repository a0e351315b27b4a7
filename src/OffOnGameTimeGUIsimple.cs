/*
 * Flashes a single GUITexture icon between on and off textures every quarter second of game time
 * by default, sized and centred from screen width at start. Pulse has to run as a coroutine; it
 * lights the icon for t seconds and then turns it off.
 */
using UnityEngine;
using System.Collections;

public class OffOnGameTimeGUIsimple : MonoBehaviour 
{
	public Texture2D iconTextureOn;
	public Texture2D iconTextureOff;
	
	public bool flash = true;
	public float flashDelay = 0.25f;
	float myTime;
	bool isOn;	
	
	public void Start()
	{
		//set size of game texture
		Rect inset = gameObject.guiTexture.pixelInset;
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
	
	public IEnumerator Pulse(float t)
	{
		TurnGUILightOn();
		// While flashing is on, Update may flip the icon during this wait; the next line still
		// leaves it off.
		yield return new WaitForSeconds(t);
		TurnGUILightOff();
	}		
	
	public void TurnGUILightOff()
	{
		guiTexture.texture = iconTextureOff;
		isOn = false;
	}
	
	public void TurnGUILightOn()
	{
		guiTexture.texture = iconTextureOn;
		isOn = true;
	}		
	
	public void StartFlashingMenuButton()
	{
		flash 		= true;
	}
	
	public void StopFlashing()
	{
		flash = false;
		TurnGUILightOff();
	}
}
