/*
 * Awards points once: the first Player-tagged collider to enter the trigger disarms it and sends
 * BonusPoints upward with the points value.
 */
using System;
using UnityEngine;

[Serializable]
public class BonusBox : MonoBehaviour
{
	public bool armed;

	public float points;

	public BonusBox()
	{
		this.armed = true;
		this.points = 50f;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (this.armed && other.tag == "Player")
		{
			this.armed = false;
			base.SendMessageUpwards("BonusPoints", this.points);
		}
	}

	public void Main()
	{
		
	}
}
