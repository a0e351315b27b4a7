/*
 * Selected sets triggered1 for two seconds and ignores calls made while it is already set;
 * ButtonIn2 reads and clears that flag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ButtonIn1 : MonoBehaviour
{
	public bool triggered1;

	public void Start()
	{
	}

	public IEnumerator Selected()
	{
		if (!this.triggered1)
		{
			this.triggered1 = true;
			yield return new WaitForSeconds(2f);
			this.triggered1 = false;
		}
	}

	public void Main()
	{
		
	}
}
