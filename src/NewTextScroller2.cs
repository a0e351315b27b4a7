using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls a Text upward from just below its parent until it rests at y = 0.
/// </summary>
[System.Serializable]
public class NewTextScroller2 : MonoBehaviour 
{
 	public float scrollSpeed = 1.0f;
 	private bool scrolling;
 	private float ypos= 1.0f;
 
 	public GameObject canvasObj;
 	private Text textComp;
 
 	private RectTransform rectTrans;
 	private RectTransform parentRectTrans;
 
 	private float scrHeight;
 	private float scrollStartPos = 1.0f;
 	private float scrollEndPos = 1.0f;
 	private float messageWidth;
 
 	public void Awake () 
 	{
		rectTrans = GetComponent(typeof(RectTransform)) as RectTransform;
		parentRectTrans = transform.parent.gameObject.GetComponent(typeof(RectTransform)) as RectTransform;
 		textComp = GetComponent(typeof(Text)) as Text;

		// Starts empty so nothing shows before the first message.
		textComp.text = string.Empty;
 	}
 	
 	//this will set the start position and end position and start the text scrolling
 	public void ShowMessage (string message) 
 	{
 		//set the text to display
		textComp.text = message;
 
 		// Starting one text height below the rest position hides the text at first; a 60 px tall
 		// text starts at -60.
 		scrollStartPos = -rectTrans.sizeDelta.y;
 		scrollEndPos = 0;
 		
 		scrolling = true;
 		// ypos carries the position between frames; setting it here restarts the scroll.
 		ypos = scrollStartPos;
 		Vector3 pos = rectTrans.localPosition;
 		pos.y = ypos;
 		rectTrans.localPosition = pos;
	 }
 
 	//moves the text upwards
 	public void Update () 
 	{
 		if(scrolling)
 		{
 			// scrollSpeed is units per second: 60 px at 30 takes 2 s.
 			ypos += Time.deltaTime*scrollSpeed;	//calculate the new position
 			rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, ypos);
 			
 			// ypos can overshoot 0 by up to one frame's step, and that last position is kept.
 			if ( !(ypos < scrollEndPos))
				scrolling = false;	//if the text has reached the stop point then stop scrolling
 		}
 	}
}
