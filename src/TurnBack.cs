/*
 * Acts as a trigger zone that steers Player-tagged colliders toward the Target object. On entry it
 * moves a helper object to the player, aims it at Target and sends that rotation in a startTurn
 * message; on exit it sends endTurn.
 */
using UnityEngine;
using System;

[Serializable]
public class TurnBack : MonoBehaviour {
    public GameObject turnAngleObject;
    public GameObject target;
    
    public virtual void Start() {
        if(GameObject.Find("TurnAngleNull")) turnAngleObject = GameObject.Find("TurnAngleNull");
        if(GameObject.Find("Target")) target = GameObject.Find("Target");
        return;
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if(other.tag == "Player") {
            // The helper must be moved before LookAt, so the rotation points from the player's
            // position toward the target.
            turnAngleObject.transform.position = other.transform.position;
            turnAngleObject.transform.LookAt(target.transform);
            other.gameObject.SendMessage("startTurn", turnAngleObject.transform.rotation);
        }
        return;
    }
    
    public virtual void OnTriggerExit(Collider other) {
        if(other.tag == "Player") {
            other.gameObject.SendMessage("endTurn");
        }
        return;
    }
}
