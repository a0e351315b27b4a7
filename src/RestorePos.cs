/*
 * Remembers the local position and rotation on SavePos, and ResetPos restores them, doing nothing
 * until SavePos has run.
 */
using UnityEngine;
public class RestorePos : MonoBehaviour {
 private Vector3 pos;
 private  Quaternion rot;
 private bool stored = false;
 public void SavePos (){
  pos = transform.localPosition;
  rot = transform.localRotation;
  stored = true;
 }
 public void ResetPos (){
  if (stored){
   transform.localPosition = pos;
   transform.localRotation = rot;
  }
 }
}
