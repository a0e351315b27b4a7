/*
 * Sends Boundary-tagged objects a turn rotation when they leave this trigger sphere, and
 * endTheTurn when they enter it again.
 */
using UnityEngine;

public class TurnBackSphere : MonoBehaviour {

public GameObject turnAngleObject;

public virtual void Start() {
	
	// set turn angle to "TurnAngleNull" in scene if it exists
	
	if (GameObject.Find("TurnAngleNull"))	// look for "TurnAngleNull"
	turnAngleObject = GameObject.Find("TurnAngleNull");
	}

public virtual void OnTriggerExit( Collider other) {
	
	if (other.tag == "Boundary") {
	// The helper is placed at the leaving object and aimed at this sphere, so its rotation points
	// back inward.
	turnAngleObject.transform.position = other.transform.position;
	turnAngleObject.transform.LookAt(transform);
	
	other.gameObject.SendMessage( "startTheTurn", turnAngleObject.transform.rotation);
	}
	}

public virtual void OnTriggerEnter( Collider other) {

	if (other.tag == "Boundary")
	other.gameObject.SendMessage( "endTheTurn");
	}

public virtual void Main () {
	}
}
