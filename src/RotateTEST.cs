/*
 * Spins the object about Y at 20 degrees per second.
 */
using UnityEngine;
public class RotateTEST : MonoBehaviour {
   public void  Update (){
float dY = Time.time * 20;
Vector3 angle = transform.eulerAngles;
angle.y = dY;
transform.eulerAngles = angle;
}
}
