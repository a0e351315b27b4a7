/*
 * Flashes the renderer's first material between an on and an off texture on a wall-clock timer in
 * DateTime ticks, so game pause does not halt it. flip picks TurnOn or TurnOff from isOn and then
 * inverts isOn, while invert swaps which texture each of those shows.
 */
using UnityEngine;

public class OffOn : MonoBehaviour 
{
	public Texture2D onTexture;
	public Texture2D offTexture;
	public bool longFlash;
	public bool acceptFlashingMessage = true;

	public bool flash = true;
	public bool invert = true;
	/// <summary>
	/// Ticks are 100 ns, so 2000000 is 0.2 s per phase and the long setting of 3000000 is 0.3 s.
	/// </summary>
	long flashDelay = 2000000; 
	long myTime;
	public bool isOn;

	public void Start()
	{
		if (longFlash)
			flashDelay = 3000000;
		else
			flashDelay = 2000000;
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

	public void flip()
	{
		if (isOn)
			TurnOn();
		else
			TurnOff();
		
		isOn = !isOn;
	}	
	
	public void SwitchLight(bool v)
	{
		if (v)
			TurnOn();
		else
			TurnOff();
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

	public void StartFlashing()
	{
		if (acceptFlashingMessage)
			flash = true;
	}

	public void StopFlashing()
	{
		flash = false;
		// Sets the off texture directly, ignoring invert.
		PanelLightOff();
	}
}
