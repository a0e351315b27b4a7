/*
 * Shows the full water normally and the simple water only on screens exactly 960 pixels wide.
 */
using UnityEngine;

[System.Serializable]
public class UseSimpleWater : MonoBehaviour {
	public GameObject water;
	
	public GameObject water_simple;
	
	public void Start ()
	{
		water.SetActive (true);
		water_simple.SetActive (false);
		
		if (Screen.width == 960) {
			water.SetActive (false);
			water_simple.SetActive (true);
		}
	}
	
}
