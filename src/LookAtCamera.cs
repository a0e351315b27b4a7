/*
 * Turns the object each frame to face the main camera, then zeroes its pitch so it only turns
 * sideways.
 */
using System;
using UnityEngine;


[Serializable]
public class LookAtCamera : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.LookAt(Camera.mainCamera.transform);
		var eulerAngles = transform.eulerAngles;
		eulerAngles.x = 0;
		transform.eulerAngles = eulerAngles;
	}

	public virtual void Main()
	{
	}
}
