/*
 * Shows the bomb count from INIT.numberOfBombs in one of three GUIText objects chosen by screen
 * width. Start disables all three, enables and colours the chosen one, then writes the count.
 */
using UnityEngine;

[System.Serializable]
public class GUIbombs : MonoBehaviour
	{
		public GUIText TextHires;
		public GUIText TextMedres;
		public GUIText TextLores;
		public Color textColor = Color.white;
	
		private GUIText currentGUItext;
	
		public virtual void Start ()
		{
			AllOff();
			currentGUItext = TextObject();
			currentGUItext.enabled = true;
			currentGUItext.material.color = textColor;
			UpdateOnscreenData();
		}
	
		public virtual void UpdateOnscreenData ()
		{
			currentGUItext.text = "" + INIT.numberOfBombs;
		}
		
		/// <summary>
		/// Widths up to 480 give lores; 481–1024 and exactly 1136 give medres; other widths above
		/// 1024, such as 1280, give hires.
		/// </summary>
		public virtual GUIText TextObject ()
		{
			// modify the line below to add new image sizes
			return Screen.width <= 480 ?   TextLores : (Screen.width>480 && Screen.width<=960? TextMedres : (Screen.width>960 && Screen.width<=1024 ? TextMedres : (Screen.width==1136 ? TextMedres : TextHires)));
		}
	
		public virtual void AllOff ()
		{
			TextHires.enabled = false;
			TextMedres.enabled = false;
			TextLores.enabled = false;
		}
}
