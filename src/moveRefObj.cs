/*
 * Moves its object along its local z axis by 98.3 units per second of physics time.
 */
using System;
using UnityEngine;

[Serializable]
public class moveRefObj : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		transform.Translate(0f, 0f, Time.deltaTime * 98.3f);
	}

	public virtual void Main()
	{
	}
}
