/*
 * Scrolls a message horizontally as a front and back GUIText pair chosen by screen width, with the
 * back offset by (-3,-3) and placed at z -1 against the front's z 1. Start picks and places the
 * pair and disables all six texts; ShowMessage activates the pair, sets colours and text and
 * records the start time; FixedUpdate moves both along x until they reach scrollEndPos, then hides
 * them.
 */
using UnityEngine;

[System.Serializable]
public class GUIendMessage : MonoBehaviour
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
	
		public virtual void ShowMessage (string message)
		{
			// Does nothing if Start has not yet assigned the pair or either object is destroyed.
			if(currentGUItextF && currentGUItextB)
			{
				currentGUItextF.gameObject.active = true;
				currentGUItextB.gameObject.active = true;
	
				currentGUItextF.enabled = true;
				currentGUItextB.enabled = true;
				currentGUItextF.material.color = textColorFront;
				currentGUItextB.material.color = textColorBack;
				currentGUItextF.text = "" + message;
				currentGUItextB.text = "" + message;
				// Time origin for the scroll lerp in FixedUpdate.
				timeOffset = Time.time;
				scrolling = true;
			}
		}
	
		public virtual void FixedUpdate ()
		{
			float position =  0.0f;
			if(scrolling)
			{
				// Lerp clamps t to 0–1, so at speed 1 the text reaches scrollEndPos one second
				// after ShowMessage; at speed 0.5 it takes two seconds.
				position = Mathf.Lerp (scrollStartPos, scrollEndPos, (Time.time - timeOffset)*scrollSpeed);
				Vector3 posF = currentGUItextF.transform.position;
				posF.x = position;
				currentGUItextF.transform.position = posF;
				Vector3 posB = currentGUItextB.transform.position;
				posB.x = position;
				currentGUItextB.transform.position = posB;
				// Stops once x is no longer greater than scrollEndPos, so scrolling runs toward
				// smaller x. If scrollEndPos is not below scrollStartPos, it stops on the first
				// step.
				if(!(currentGUItextF.transform.position.x>scrollEndPos))
				{
					scrolling = false;
					AllOff();
					currentGUItextF.gameObject.active = false;
					currentGUItextB.gameObject.active = false;
				}
			}
		}
		
		/// <summary>
		/// Same width bands as TextObjectBack: up to 480 gives lores, 481–1024 or exactly 1136
		/// gives medres, and other widths give hires.
		/// </summary>
		public virtual GUIText TextObjectFront ()
		{
			// modify the line below to add new image sizes
			return Screen.width <= 480 ? TextLoresFront : (Screen.width>480 && Screen.width<=960? TextMedresFront : (Screen.width>960 && Screen.width<=1024 ? TextMedresFront : (Screen.width==1136 ? TextMedresFront : TextHiresFront)));
		}
		
		public virtual GUIText TextObjectBack ()
		{
			// modify the line below to add new image sizes
			return Screen.width <= 480 ?   TextLoresBack : (Screen.width>480 && Screen.width<=960? TextMedresBack : (Screen.width>960 && Screen.width<=1024 ? TextMedresBack : (Screen.width==1136 ? TextMedresBack : TextHiresBack)));
		}
	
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
