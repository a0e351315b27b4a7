/*
 * The first time a Player-tagged collider enters this trigger, sends LevelCompleted to StartObj
 * and destroys this object.
 */
using UnityEngine;

public class TheEndFirst : MonoBehaviour {
	
	public Transform StartObj;
	bool alreadySent;

		
	public virtual void Start () {
	
		alreadySent = false;
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		
		if (other.tag == "Player")
			{
				if (!alreadySent)
				{

					// Set before sending so that further trigger events before the destruction
					// takes effect send nothing.
					alreadySent = true;

					StartObj.SendMessage("LevelCompleted");
					
					DestroyObject(gameObject);

				}
			}
		
	}
	
	
	public virtual void Main () {
	}
}
