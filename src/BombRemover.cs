/*
 * Hides this game object when RemoveBomb is called by deactivating it.
 */
using UnityEngine;
public class BombRemover : MonoBehaviour {
   public void  RemoveBomb (){
gameObject.active = false;
}
}
