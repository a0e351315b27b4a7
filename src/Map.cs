/*
 * Lets other code start and stop the AudioSource on this object.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
	public void PlayBrief()
	{
		audio.Play();
	}
	
	public void StopPlaying()
	{
		audio.Stop();
	}
}
