/*
 * On Awake, deactivates all four background objects, then reactivates the one chosen by screen
 * width: 1136 picks wide, above 1024 picks hi, exactly 1024 picks med, and anything else picks
 * low.
 */
using UnityEngine;

[System.Serializable]
public class GUIbgnd : MonoBehaviour
	{
		public GameObject low;
		public GameObject med;
		public GameObject hi;
		public GameObject wide;
	 
		private GameObject CurObj;
	
		public virtual void Awake ()
		{
			AllOff();
			CurObj = Background();
			CurObj.active = true;
		}
	
		public virtual GameObject Background ()
		{
			// modify this line to add new image sizes
			return Screen.width==1136 ? wide : (Screen.width>1024?hi:(Screen.width==1024?med:low));
		}

		public virtual void AllOff ()
		{
			low.active = false;
			med.active = false;
			hi.active = false;
			wide.active = false;
		}
	}
