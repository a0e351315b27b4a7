/*
 * Flashes the renderer's first material between on and off textures every flashDelay seconds of
 * game time, so flashing halts while Time.timeScale is zero. TurnLightOn and TurnLightOff record
 * the state in isOn, which Flip reads to alternate.
 */
using UnityEngine;

public class OffOnGameTime : MonoBehaviour 
{
	public Texture2D onTexture;
	public Texture2D offTexture;
	
	public bool flash = true;
	public float flashDelay = 1.0f;
	float myTime;
	bool isOn;
	
	public void Start()
	{
	}
	
	public void Update() 
	{
		if (flash) 
			if (Time.time > myTime) 	
			{
				myTime = Time.time + flashDelay;
				Flip();
			}
	}

	public void Flip()
	{
		if (isOn)
			TurnLightOff();
		else
			TurnLightOn();
	}	
	
	public void TurnLightOff()
	{
		renderer.materials[0].mainTexture = offTexture;
		isOn = false;
	}
	
	public void TurnLightOn()
	{
		renderer.materials[0].mainTexture = onTexture;
		isOn = true;
	}
	
	public void StartFlashing()
	{
		flash = true;
	}
	
	public void StopFlashing()
	{
		flash = false;
		TurnLightOff();
	}
}
