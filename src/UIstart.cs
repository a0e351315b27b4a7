/*
 * Draws the title screen every GUI pass with a custom skin: a title label, a difficulty readout
 * and a START button. On Android and iPhone it also shows a "0" button that stores the current
 * accelerometer reading in INIT as a tilt calibration. START sends StartThisLevel upward with 0,
 * hides the cursor and sets the sleep timeout to that same 0.
 */
using UnityEngine;

[System.Serializable]
public class UIstart : MonoBehaviour {
	public Texture2D SliderBackground;
	public GUISkin customSkin;
	public Font titleFont;
	public Font textFont;
	static public float GUIboxX;
	static public float GUIboxY;
	static public float GUIboxWidth;
	static public float GUIboxHeight;
	public Color MinCol = Color.red;
	public Color MaxCol = Color.green;
	private float screenCentreX;
	private float screenCentreY;
	
	public void Start ()
	{
	}
	
	public void OnGUI ()
	{
		int newValue = 0;
		GUI.skin = customSkin;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// Slider and thumb sizes scale with screen width using integer division, e.g. a
		// 1024-pixel-wide screen gives a 64-pixel thumb.
		GUI.skin.horizontalSlider.fixedHeight = Screen.width / 16;
		GUI.skin.horizontalSlider.fixedWidth = Screen.width * 0.8f;
		GUI.skin.horizontalSliderThumb.fixedHeight = Screen.width / 16;
		GUI.skin.horizontalSliderThumb.fixedWidth = Screen.width / 16;
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			GUI.skin.button.fontSize = 10;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.contentColor = Color.blue;
			
			int buttonWidth = Screen.width / 16;
			int buttonHeight = Screen.height / 12;
			float buttonStartX = Screen.width / 2 - Screen.width * 0.05f;
			float buttonStartY = Screen.height * 0.05f;
			
			if (GUI.Button (new Rect (buttonStartX, buttonStartY, buttonWidth, buttonHeight), "0")) {
				// takes calibration with zero in option (hopefully when you are planted feet and nose firmly on ground, and holding the iPad upright calibrating for that
				INIT.zeroTiltVector = Input.acceleration;
				// Zeroing y makes the calibration rotation use only the x and z parts of the
				// reading.
				INIT.zeroTiltVector.y = 0;
				Quaternion tilt = Quaternion.FromToRotation (new Vector3 (0, 0, -1), INIT.zeroTiltVector);
				// FromToRotation turns (0,0,-1) onto the reading, so the inverse matrix maps the
				// calibrated reading back onto (0,0,-1).
				INIT.calibrationMatrix = Matrix4x4.TRS (Vector3.zero, tilt, new Vector3 (1, 1, 1)).inverse;
			}		
		} else {
			GUI.skin.button.fontSize = Screen.height / 20;
		}
		GUI.contentColor = Color.white;
		float widthBox = Screen.width * 0.8f;
		float heightBox = Screen.height * 0.2f;
		float startBoxX = Screen.width / 2 - widthBox / 2;
		float startBoxY = Screen.height * 0.1f;
		GUI.Label (new Rect (startBoxX, startBoxY, widthBox, heightBox), "DAMBUSTERS 3D");
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		// Lerp clamps its factor to 0..1, so difficulty 0 shows MinCol, 1 shows MaxCol and 0.5 a
		// colour halfway between.
		GUI.contentColor = Color.Lerp (MinCol, MaxCol, LevelController.levelOfDifficulty);
		float labelWidth = Screen.width / 1.7f;
		int labelHeight = Screen.height / 16;
		float startX = Screen.width * 0.3f;
		float startY = Screen.height * 0.68f;
		
		// Shows the difficulty as a whole percentage, e.g. 0.456 becomes 45.
		GUI.Label (new Rect (startX, startY, labelWidth, labelHeight), "Level Of Difficulty " + Mathf.Floor (LevelController.levelOfDifficulty * 100));
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.blue;
		
		int newWidth = Screen.width / 8;
		int newHeight = Screen.height / 12;
		float newStartX = Screen.width * 0.7f;
		float newStartY = Screen.height * 0.05f;
		
		if (GUI.Button (new Rect (newStartX, newStartY, newWidth, newHeight), "START")) {
			SendMessageUpwards ("StartThisLevel", newValue);
			Screen.showCursor = false;
			Screen.sleepTimeout = newValue;
		}
		
		
	}
	
}
