/*
 * Holds a serializable pair of 2D min and max vectors, both starting at the origin.
 */
using System;
using UnityEngine;

[Serializable]
public class JSBoundary
{
	public Vector2 min;

	public Vector2 max;

	public JSBoundary()
	{
		min = Vector2.zero;
		max = Vector2.zero;
	}
}
