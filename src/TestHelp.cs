/*
 * For every frame Fire3 is held, broadcasts HelpText with 8 to this object's hierarchy.
 */
using UnityEngine;

public class TestHelp : MonoBehaviour {
	
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
	
	if (Input.GetButton("Fire3"))
		BroadcastMessage("HelpText", 8);
	}
	
	public virtual void Main () {
	}
}
