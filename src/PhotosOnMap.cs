/*
 * Defines an empty per-frame Update, so the component has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class PhotosOnMap : MonoBehaviour
{
	public void Update () 
	{
	}
}
