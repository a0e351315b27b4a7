using UnityEngine;

public class Move : MonoBehaviour
{
	public float speed = 98.3f;
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so this moves speed units per second
	/// along local -Z.
	/// </summary>
	public void FixedUpdate ()
	{
		Vector3 vel = new Vector3(0, 0, -1);
		
		transform.Translate(vel * Time.deltaTime * speed);
	}
}
