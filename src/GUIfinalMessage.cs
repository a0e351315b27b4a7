/*
 * Shows a fixed two-layer message. Start picks a front and back GUIText by screen width, offsets
 * the back by (-3,-3) with z -1 against the front's z 1, and disables all six texts.
 * ShowEndMessage then activates the pair, colours them and sets both texts; nothing moves or hides
 * them afterward.
 */
using UnityEngine;

[System.Serializable]
public class GUIfinalMessage : MonoBehaviour
	{
		public GUIText TextHiresFront;
		public GUIText TextMedresFront;
		public GUIText TextLoresFront;
	
		public GUIText TextHiresBack;
		public GUIText TextMedresBack;
		public GUIText TextLoresBack;
	
		public float scrollSpeed = 1.0f;
	
		public float scrollStartPos = 1.0f;
		public float scrollEndPos = 1.0f;
		public Color textColorFront = Color.white;
		public Color textColorBack = Color.black;
	
		private float timeOffset;
		private bool scrolling;
		 
		private GUIText currentGUItextF;
		private GUIText currentGUItextB;
		
		public virtual void Start ()
		{
			currentGUItextF = TextObjectFront();
			currentGUItextB = TextObjectBack();
			currentGUItextF.pixelOffset = new Vector2(0,0);
			currentGUItextB.pixelOffset = new Vector2(-3,-3);
			Vector3 posF = currentGUItextF.transform.position;
			posF.z = 1.0f;
			currentGUItextF.transform.position = posF;
			Vector3 posB = currentGUItextB.transform.position;
			posB.z = -1.0f;
			currentGUItextB.transform.position = posB;
	
			AllOff();
		}
	
		public virtual void ShowEndMessage (string message)
		{
			// Skips if Start has not assigned the pair or either object is destroyed.
			if(currentGUItextF && currentGUItextB)
			{
				currentGUItextF.gameObject.active = true;
				currentGUItextB.gameObject.active = true;
	
				currentGUItextF.enabled = true;
				currentGUItextB.enabled = true;
				currentGUItextF.material.color = textColorFront;
				currentGUItextB.material.color = textColorBack;
				// Concatenating with "" turns a null message into an empty string.
				currentGUItextF.text = "" + message;
				currentGUItextB.text = "" + message;
			}
		}
	
		/// <summary>
		/// Matches exact widths only: 480 gives lores, 960 or 1136 gives medres, and any other
		/// width, including 1024 or 800, gives hires.
		/// </summary>
		public virtual GUIText TextObjectFront ()
		{
			// modify the line below to add new image sizes
			return Screen.width == 480 ?   TextLoresFront : (Screen.width == 960? TextMedresFront : (Screen.width==1136 ? TextMedresFront : TextHiresFront));
		}
		
		public virtual GUIText TextObjectBack ()
		{
			// modify the line below to add new image sizes
			return Screen.width == 480 ?   TextLoresBack : (Screen.width == 960? TextMedresBack : (Screen.width==1136 ? TextMedresBack : TextHiresBack));
		}
	
		/// <summary>
		/// Disables the GUIText components but leaves their GameObjects active.
		/// </summary>
		public virtual void AllOff ()
		{
			TextHiresFront.enabled = false;
			TextMedresFront.enabled = false;
			TextLoresFront.enabled = false;
	
			TextHiresBack.enabled = false;
			TextMedresBack.enabled = false;
			TextLoresBack.enabled = false;
		}
}
