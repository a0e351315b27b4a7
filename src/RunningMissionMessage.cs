/*
 * Shows this object's GUIText, if it has one, on RunningMission.
 */
using UnityEngine;
public class RunningMissionMessage : MonoBehaviour {
public void  RunningMission (){
if (gameObject.GetComponent(typeof(GUIText)))
 ((GUIText)gameObject.GetComponent(typeof(GUIText))).enabled=true;
}
}
