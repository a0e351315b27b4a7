/*
 * After ShowMessage, Update raises the scrollbar value from 0 with time until it passes 1. The
 * message is padded with blanks on both sides.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewTextScroller : MonoBehaviour
{

	public float scrollSpeed = 1.0f;
	public float scrollStartPos = 1.0f;
	public float scrollEndPos = 1.0f;
	public GameObject scrollbarObj;
	private float timeOffset;
	private bool scrolling;
	private Scrollbar scrollbar;
	public float xpos = 1.0f;
	public Text textComp;

	// Use this for initialization
	public void Start ()
	{
		textComp = GetComponent(typeof(Text)) as Text;
		scrollbar = scrollbarObj.GetComponent(typeof(Scrollbar)) as Scrollbar;
		scrollbar.value = 0;
	}

	public void ShowMessage (string message)
	{
		// PadLeft and PadRight take total widths, so a 5-character message becomes 5 spaces, the
		// text, then 10 spaces, 20 characters in all.
		var leftPad = message.Length;
		var padded = message.PadLeft(leftPad * 2);
		textComp.text = padded.PadRight(leftPad * 4);
		timeOffset = Time.time;
		scrolling = true;
		xpos = 0;
		scrollbar.value = 0;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(scrolling)
		{
			// With scrollSpeed 1, the value passes 1 and scrolling stops just after one second.
			xpos = (Time.time - timeOffset) * scrollSpeed;
			scrollbar.value = xpos;
			if(xpos > 1.0f)
			{
				scrolling = false;
			}
		}
	}
}
