/*
 * Switches between paused (time scale 0) and normal speed each time the Jump button is released.
 */
using UnityEngine;

[System.Serializable]
public class FreezeTimeTemp : MonoBehaviour
	{
		/// <summary>
		/// True while paused; flipped on each toggle.
		/// </summary>
		public bool toggle = false;
		public bool busy = false;
		 
		public virtual void Start ()
		{
		}
	
		public virtual void Update ()
		{
			if (Input.GetButtonUp("Jump") && !busy) GetSpace();
		}
	
		public virtual void GetSpace ()
		{
			busy = true;
			toggle = !toggle;
			if(toggle) Time.timeScale = 0.0f; // pauses game (freezes everything)
			else Time.timeScale = 1.0f;  // resumes game
			busy = false;
		}
}
