/*
 * Turns the object each frame to face the main camera fully, pitch included.
 */
using System;
using UnityEngine;


[Serializable]
public class LookAtCameraNG : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.LookAt(Camera.mainCamera.transform);
	}

	public virtual void Main()
	{
	}
}
