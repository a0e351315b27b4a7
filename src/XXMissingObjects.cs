/*
 * Runs on start, in edit mode too, and clears hideFlags on the game object of every Transform
 * found. This lets objects hidden from the hierarchy show there again.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class XXMissingObjects : MonoBehaviour
{
	public virtual void Start()
	{
		Transform[] transforms = (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform));
		for (int i = 0; i < transforms.Length; i++)
		{
			transforms[i].gameObject.hideFlags = HideFlags.None;
		}
	}

	public virtual void Main()
	{
	}
}
