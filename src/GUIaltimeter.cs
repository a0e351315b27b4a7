/*
 * Draws a vertical bar from two textures: an empty box at pos with size, then a nested full box
 * whose height is size.y times barDisplay. Update derives barDisplay from elapsed time, so the
 * full box grows downward from the group's top each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIaltimeter : MonoBehaviour
{
	public float barDisplay;

	public Vector2 pos;

	public Vector2 size;

	public Texture2D progressBarEmpty;

	public Texture2D progressBarFull;

	public float minY;

	public float maxY;

	public float planeMin;

	public float planeMax;

	public Transform aircraft;

	public GUIaltimeter()
	{
		pos = new Vector2(10f, 60f);
		size = new Vector2(40f, 300f);
		minY = -0.26f;
		maxY = 0.44f;
		planeMin = 30f;
		planeMax = 3f;
	}

	public virtual void OnGUI()
	{
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
		GUI.Box(new Rect(0f, 0f, size.x, size.y), progressBarEmpty);
		GUI.BeginGroup(new Rect(0f, 0f, size.x, size.y));
		GUI.Box(new Rect(0f, 0f, size.x, size.y * barDisplay), progressBarFull);
		GUI.EndGroup();
		GUI.EndGroup();
	}

	public virtual void Update()
	{
		// At 10 s this gives 0.5, half height; from 20 s on it exceeds 1, and the inner group
		// clips the box to size.y.
		barDisplay = Time.time * 0.05f;
	}

	public virtual void Main()
	{
	}
}
