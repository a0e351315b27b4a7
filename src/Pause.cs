/*
 * While running, sends GamePaused upward when the on-screen button is tapped on mobile, or on
 * right mouse or Fire2 elsewhere. Pausing clears running, and StartFlying, StartFlashingMenuButton
 * or Resuming after 1.5 seconds sets it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pause : MonoBehaviour
{
	public GUITexture theButton;
	
	private Touch touch;
	private bool running = true;
	
	public void StartFlying()
	 {
		running = true;
	 }

	void Update() 
	{
		if (running)
		 {
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)

			  {
				 if (Input.touchCount > 0)
				  {
     			   touch = Input.GetTouch(0);
				   if(touch.phase == TouchPhase.Began)
				    {
				      if (theButton.HitTest(touch.position))
				        {
							SendMessageUpwards("GamePaused", 0);
				      	}
				 	}
				  }
			  }
			  
			  else
			    {   
                 // GetMouseButton stays true every frame the button is held, so GamePaused repeats
                 // until Pausing clears running.
                 if (Input.GetMouseButton(1) || (Input.GetButtonDown("Fire2"))) 
	              {
				    SendMessageUpwards("GamePaused", 0);
	              }
			    }
		}
	}

	public void Pausing()
	 {
		running = false;
	 }

  public IEnumerator Resuming()
	 {
		yield return new WaitForSeconds(1.5f);
		running = true;
	 }

	public void StartFlashingMenuButton()
	 {
		running = true;
	 }
}
