/*
 * Raises the object's local height from minH to maxH once DamGone is called. Start places it at
 * minH. DamGone records the start time and sets the flag, and Update then moves it each frame
 * until it reaches maxH.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterLevelRise : MonoBehaviour
{
	public float minH;

	public float maxH;

	public float riseTime;

	private float riseStart;

	private bool WaterRise;

	public WaterLevelRise()
	{
		minH = -23f;
		maxH = 14f;
		riseTime = 0.03f;
	}

	public virtual void Start()
	{
		Vector3 localPosition = transform.localPosition;
		localPosition.y = minH;
		transform.localPosition = localPosition;
	}

	public virtual void Update()
	{
		if (WaterRise)
		{
			Vector3 localPosition = transform.localPosition;
			// The fraction is elapsed seconds times riseTime, so a full rise takes about 33 s. At
			// 10 s, y = -23 + 37 * 0.3 = -11.9; Lerp clamps at maxH, which ends the rise.
			localPosition.y = Mathf.Lerp(minH, maxH, (Time.time - riseStart) * riseTime);
			transform.localPosition = localPosition;
			if (!(transform.localPosition.y < maxH))
			{
				WaterRise = false;
			}
		}
	}

	public virtual void DamGone()
	{
		WaterRise = true;
		riseStart = Time.time;
	}

	public virtual void Main()
	{
	}
}
