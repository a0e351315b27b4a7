/*
 * Accepts three kinds of calls, but none of these methods changes any state.
 */
using UnityEngine;

public class MapGroup : MonoBehaviour
{
	public void LookingAt(string objName)
	{
	}
	
	public void MissionMode()
	{
	}
	
	public void PracticeMode()
	{
	}
}
