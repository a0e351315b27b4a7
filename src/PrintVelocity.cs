/*
 * Logs this object's rigidbody speed and velocity vector every frame.
 */
using UnityEngine;
public class PrintVelocity : MonoBehaviour {
    public void  Update (){
print(transform.rigidbody.velocity.magnitude+" "+transform.rigidbody.velocity);
  }
}
