/*
 * Follows the NewPlayer object each physics step and relays turn start and end to it; every call
 * does nothing if that object was not found.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundarySensor : MonoBehaviour
{
	public GameObject plane;

	public void Start()
	{
		this.plane = GameObject.Find("NewPlayer");
	}

	public void FixedUpdate()
	{
		if (this.plane)
		{
			base.transform.position = this.plane.transform.position;
		}
	}

	public void startTheTurn(Quaternion rot)
	{
		if (this.plane)
		{
			this.plane.SendMessage("startTurn", rot);
		}
	}

	public void endTheTurn()
	{
		if (this.plane)
		{
			this.plane.SendMessageUpwards("endTurn");
		}
	}

	public void Main()
	{
		
	}
}
