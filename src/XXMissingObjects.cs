using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[ExecuteInEditMode]
public class XXMissingObjects : MonoBehaviour
{
	/// <summary>
	/// ExecuteInEditMode also runs this in the editor. Clearing hideFlags on every found object
	/// makes hidden objects visible and editable.
	/// </summary>
	public virtual void Start()
	{
		Transform[] array = (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform));
		Transform[] array2 = array;
		for (int num = 0; num < array2.Length; num++)
		{
			array2[num].gameObject.hideFlags = HideFlags.None;
		}
	}

	public virtual void Main()
	{
	}
}
