using UnityEngine;
public class GuiTextRenderer : MonoBehaviour {//handles rendering text for a gui texture
  public Color textColor;
public void  RenderText (string logString){//uses renderer to update the gui texture to visualize text
// Colour is set before the text so new text never shows in the old colour.
guiText.material.color = textColor;
guiText.text = logString;
  }
}
