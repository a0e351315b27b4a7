/*
 * Boundary is a serializable min and max pair. OpenFolder plays the open clip forward at double
 * speed to open and backward from its end to close, ignoring repeated calls.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

public class OpenFolder : MonoBehaviour 
{
	private bool open = false;
	
	public void Open()
	{
		if (!open)
		{
			animation["open"].speed = 2;
			animation["open"].time = 0;
			animation.Play("open");
			open = true;
		}
	}
	
	public void Close()
	{
		if (open)
		{
			animation["open"].speed = -2;
			animation["open"].time = animation["open"].length;
			animation.Play("open");
			open = false;
		}
	}
}
