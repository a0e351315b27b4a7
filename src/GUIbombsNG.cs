/*
 * Writes INIT.numberOfBombs into this object's UI Text at Start and on each UpdateOnscreenData
 * call, skipping when no Text is found.
 */
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class GUIbombsNG : MonoBehaviour
	{
		public Text bombsRemainingText;
	
	
		public virtual void Start ()
		{
			bombsRemainingText = (Text)GetComponent(typeof(Text));
			UpdateOnscreenData();
		}
	
		public virtual void UpdateOnscreenData ()
		{
			if(bombsRemainingText) bombsRemainingText.text = "" + INIT.numberOfBombs;
		}
}
