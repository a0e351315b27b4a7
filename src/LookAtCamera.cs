using System;
using Boo.Lang.Runtime;
using UnityEngine;


[Serializable]
public class LookAtCamera : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Turns to face the main camera every frame, then zeroes pitch so the object stays
		// upright.
		transform.LookAt(Camera.mainCamera.transform);
		var num = 0;
		var eulerAngles = transform.eulerAngles;
		num =
			(int)
				(eulerAngles.x = RuntimeServices.UnboxSingle(num));
		transform.eulerAngles = eulerAngles;
	}

	public virtual void Main()
	{
	}
}
