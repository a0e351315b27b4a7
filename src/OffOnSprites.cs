/*
 * Flashes a UI Image between an on and an off sprite on a wall-clock timer in DateTime ticks, 0.2
 * s per phase or 0.3 s with longFlash. invert swaps which sprite TurnOn and TurnOff show, and
 * SwitchLight sets either state without changing isOn or the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffOnSprites : MonoBehaviour 
{
	public Sprite onSprite;
	public Sprite offSprite;
	public bool longFlash;
	public bool acceptFlashingMessage = true;

	public bool flash = true;
	public bool invert = true;
	public bool isOn;
	private long flashDelay = 2000000; 
	private long myTime;
	private Image buttonImage;

	public void Start()
	{
		if (longFlash)
			flashDelay = 3000000;
		else
			flashDelay = 2000000;

		// The Image is cached here, so the light methods depend on Start having run first.
		buttonImage = GetComponent(typeof(Image)) as Image;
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
		buttonImage.sprite = offSprite;
	}

	public void PanelLightOn()
	{
		buttonImage.sprite = onSprite;
	}

	public void StartFlashing()
	{
		if (acceptFlashingMessage)
			flash = true;
	}

	public void StopFlashing()
	{
		flash = false;
		PanelLightOff();
	}
}
