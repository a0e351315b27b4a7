/*
 * Places this object's GUI texture icon at an offset chosen by screen width, and sizes it as a
 * square of Screen.width / size pixels.
 */
using UnityEngine;

public class SetIcon : MonoBehaviour {
    public float posXLow = -32;
    public float posXMed = -32;
    public float posXHigh = -45;
    public float posY = -14.5f;
    public float size = 16;
    private float posX;
	
	public virtual void Start () {
		
		posX = GetXpos();
		Rect inset = transform.guiTexture.pixelInset;
		inset.x = posX;
		inset.y = posY;
		// Height also uses Screen.width so the icon stays square; for example, a 960-pixel-wide
		// screen with size 16 gives 60 by 60.
		inset.width = Screen.width / size;
		inset.height = Screen.width / size;
		transform.guiTexture.pixelInset = inset;
		
	}
	
	public virtual float GetXpos (){
	
		if (Screen.width <= 480)
			return posXLow;
		
		// Widths from 481 to 1024 all get posXMed, and only widths above 1024 reach posXHigh.
		if (Screen.width > 480 && Screen.width <= 960)
			return posXMed;
		
		if (Screen.width > 960 && Screen.width <= 1024)
			return posXMed;
		
		return posXHigh;
	
	}
	
	public virtual void Main () {
	}
}
