/*
 * A bullet that starts inactive; Bang schedules RecycleNow after timeOut seconds, which
 * deactivates it again.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletRecycle : MonoBehaviour
{
	public float timeOut;

	public BulletRecycle()
	{
		this.timeOut = 1f;
	}

	public void Awake()
	{
		base.gameObject.active = false;
	}

	public void Bang()
	{
		base.Invoke("RecycleNow", this.timeOut);
	}

	public void RecycleNow()
	{
		base.gameObject.active = false;
	}

	public void Main()
	{
		
	}
}
