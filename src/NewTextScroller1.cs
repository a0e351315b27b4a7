/*
 * Scrolls a Text element from right to left across the canvas. ShowMessage sets and sizes the text
 * and places it at the right edge. Update moves it left by scrollSpeed units per second until it
 * passes the left side, then calls AllClear. Start must run first, because it caches the
 * components and the reference width.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewTextScroller1 : MonoBehaviour
{

	private float scrollSpeed = 200.0f;
	public GameObject canvasObj;
	private bool scrolling;
	private Text textComp;
	private float xpos = 1.0f;
	private RectTransform rectTrans;
	private ContentSizeFitter contentSizer;
	private float scrWidth;
	private float scrollStartPos = 1.0f;
	private float scrollEndPos = 1.0f;
	private float messageWidth;
	private CanvasScaler canvasScaler;
	private Vector2 refRes;

	// Use this for initialization
	public void Start ()
	{
		rectTrans = GetComponent(typeof(RectTransform)) as RectTransform;
		textComp = GetComponent(typeof(Text)) as Text;
		canvasScaler = canvasObj.GetComponent(typeof(CanvasScaler)) as CanvasScaler;
		refRes = canvasScaler.referenceResolution;
		scrWidth = refRes.x;
		contentSizer = GetComponent(typeof(ContentSizeFitter)) as ContentSizeFitter;
		textComp.text = string.Empty;	// hide the text.
	}

	public void ShowMessage (string message)
	{
		textComp.text = message;
		// Forcing the fitter's horizontal layout makes sizeDelta.x hold the new message's width
		// right away.
		contentSizer.SetLayoutHorizontal();
		messageWidth = rectTrans.sizeDelta.x;
		scrollStartPos = scrWidth;
		// With an 800-unit reference width and a 400-unit message, the text goes from 800 to
		// -1200. That is 2000 units, or 10 seconds at 200 units per second.
		scrollEndPos = -messageWidth-scrWidth;
		scrolling = true;
		xpos = scrollStartPos;
		rectTrans.localPosition = new Vector3(xpos, rectTrans.localPosition.y, rectTrans.localPosition.z);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(scrolling)
		{
			xpos -= Time.deltaTime * scrollSpeed;
			rectTrans.localPosition = new Vector3(xpos, rectTrans.localPosition.y, rectTrans.localPosition.z);
			if(xpos < scrollEndPos)
			{
				scrolling = false;
				AllClear();
			}
		}
	}

	public void AllClear()
	{
	}
}
