/*
 * Writes INIT.numberOfPlanes into this object's UI Text at Start and on each UpdateOnscreenData
 * call, skipping when no Text is found.
 */
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class GUIplanesNG : MonoBehaviour
	{
		public Text planesRemainingText;
	
	
		public virtual void Start ()
		{
			planesRemainingText = (Text)GetComponent(typeof(Text));
			UpdateOnscreenData();
		}

		public virtual void UpdateOnscreenData ()
		{
			if(planesRemainingText) planesRemainingText.text = "" + INIT.numberOfPlanes;
		}
}
