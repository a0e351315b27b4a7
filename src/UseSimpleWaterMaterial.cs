/*
 * Sets the renderer's shared material to the water material on start.
 */
using UnityEngine;

[System.Serializable]
public class UseSimpleWaterMaterial : MonoBehaviour {
	public Material water;
	
	public Material water_simple;
	
	public void Start ()
	{
		renderer.sharedMaterial = water;
	}
	
}
