/*
 * Logs Time.time about once a second by moving t one second past each printed time.
 */
using System;
using UnityEngine;

[Serializable]
public class printTime : MonoBehaviour
{
	public float t;

	public virtual void Update()
	{
		if (!(Time.time <= t))
		{
			print(Time.time);
			t = Time.time + 1f;
		}
	}

	public virtual void Main()
	{
	}
}
