/*
 * Plays moveBack forward when s is true and in reverse from its end when false. The moved flag
 * ignores repeated requests.
 */
using UnityEngine;

public class MoveMapObj : MonoBehaviour
{
	private bool moved = false;
	
	public void MoveBack(bool s)
	{
		if(s && !moved)
		{
			animation["moveBack"].time = 0;
			animation["moveBack"].speed = 1;
			animation.Play("moveBack");
			moved = true;
		}
		if(!s && moved)
		{
			animation["moveBack"].time = animation["moveBack"].length;
			animation["moveBack"].speed = -1;
			animation.Play("moveBack");
			moved = false;
		}
	}
}
