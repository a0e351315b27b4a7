using UnityEngine;

/// <summary>
/// The on-screen stick read by FlyPlane2 and FlyPlaneHolland: while a touch, or the mouse held down,
/// is over its GUITexture, stickPosition is that point's offset from the centre of the area, -1 to 1
/// on each axis; it is zero when let go.
/// </summary>
[System.Serializable]
public class JoystickNG : MonoBehaviour {
	public Vector2 stickPosition;

	void Update () {
		stickPosition = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch(i).phase != TouchPhase.Ended) Follow(Input.GetTouch(i).position);
		if (Input.GetMouseButton(0)) Follow(Input.mousePosition);
	}

	void Follow (Vector3 point) {
		if (!guiTexture.HitTest(point)) return;
		Rect area = guiTexture.pixelInset;
		float cx = transform.position.x * Screen.width + area.x + area.width / 2;
		float cy = transform.position.y * Screen.height + area.y + area.height / 2;
		stickPosition = new Vector2(Mathf.Clamp((point.x - cx) / (area.width / 2), -1, 1), Mathf.Clamp((point.y - cy) / (area.height / 2), -1, 1));
	}
}
