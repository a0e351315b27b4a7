/*
 * Rapidly flashes the renderer's first material between on and off textures on a wall-clock timer
 * in DateTime ticks, unaffected by game pause. Update calls flip whenever the tick count passes
 * myTime, which starts at zero so the first frame flips at once.
 */
using UnityEngine;

public class OffOnRapid : MonoBehaviour 
{
	public Texture2D onTexture;
	public Texture2D offTexture;
	public bool longFlash;
	public bool acceptFlashingMessage = true;

	public bool flash = true;
	public bool invert = true;
	bool isOn;
	long flashDelay = 500000; 
	long myTime;
	
	public void Start()
	{
		// 750000 ticks is 0.075 s and 500000 is 0.05 s per phase.
		if (longFlash)
			flashDelay = 750000;
		else
			flashDelay = 500000;
		
	}
	
	public void Update() 
	{
		if (flash) 
			if (System.DateTime.Now.Ticks > myTime) 	
			{
				myTime = System.DateTime.Now.Ticks + flashDelay;
				flip();
			}
	}
	
	/// <summary>
	/// isOn is toggled after the call, so the first flip, with isOn false and invert true, runs
	/// TurnOff, which shows onTexture.
	/// </summary>
	public void flip()
	{
		if (isOn)
			TurnOn();
		else
			TurnOff();
		
		isOn = !isOn;
	}	

	public void TurnOn()
	{
		if (invert)
			PanelLightOff();
		else
			PanelLightOn();
	}
	
	public void TurnOff()
	{
		if (invert)
			PanelLightOn();
		else
			PanelLightOff();		
	}
	
	public void PanelLightOff()
	{
		renderer.materials[0].mainTexture = offTexture;
	}
	
	public void PanelLightOn()
	{
		renderer.materials[0].mainTexture = onTexture;
	}
	
	public void StartFlashingAH()
	{
		if (acceptFlashingMessage)
			flash = true;
	}
	
	public void StopFlashingAH()
	{
		flash = false;
		PanelLightOff();
	}
}
