/*
 * Shows or hides its object. SetDifficulty keeps it active only when difficulty is at most maxVis,
 * and DamGone always hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class VisibleTarget : MonoBehaviour
{
	public float maxVis = 0.51f;

	public virtual void SetDifficulty(float difficulty)
	{
		if (!(difficulty > maxVis))
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void DamGone()
	{
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
