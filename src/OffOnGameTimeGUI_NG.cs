/*
 * Switches between a pause button object and a fast-forward button object by activating one and
 * deactivating the other, with state recording which is selected. PauseFFactive(true) shows the
 * selected button and PauseFFactive(false) hides both, as Start and Pause do.
 */
using UnityEngine;

public class OffOnGameTimeGUI_NG : MonoBehaviour 
{
	public GameObject pauseButton;
	public GameObject ffButton;
		
	public bool usePause = true;
	public bool flash = true;
	public float flashDelay = 1.0f;
	public buttonSelected state = buttonSelected.pause;
	
	float myTime;
	bool isOn;	
	
	public void Start()
	{
		PauseFFactive(false);
	}
	
	public void StartFlashingMenuButton()
	{
		// Shows the fast-forward button at once, even if both had been hidden.
		state = buttonSelected.ff;
		pauseButton.SetActive(false);
		ffButton.SetActive(true);
	}

	public void StopFlashing()
	{
		state = buttonSelected.pause;
		pauseButton.SetActive(true);
		ffButton.SetActive(false);
	}
	
	public void Pause()
	{
		PauseFFactive(false);		
	}	
	
	public void PauseFFactive(bool vis)
	{
		if (vis)
		{
			switch (state)
			{
				case buttonSelected.pause:
				{
					pauseButton.SetActive(true);
					ffButton.SetActive(false);					
				}break;
				case buttonSelected.ff:
				{
					pauseButton.SetActive(false);
					ffButton.SetActive(true);					
				}break;
			}
		}
		else
		{
			pauseButton.SetActive(false);
			ffButton.SetActive(false);
		}
	}
}
