/*
 * The first time a Player-tagged collider enters this trigger, sends FinalLevelCompleted to
 * StartObj and destroys this object.
 */
using UnityEngine;

public class TheEndLast : MonoBehaviour {
	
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
	
					// Set first so that any repeat trigger before the destruction takes effect is
					// ignored.
					alreadySent = true;
					
					StartObj.SendMessage("FinalLevelCompleted");
					
					DestroyObject(gameObject);
				}
			}
		
	}
	
	
	public virtual void Main () {
	}
}
