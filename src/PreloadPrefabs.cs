using UnityEngine;
using System.Collections;
 public class PreloadPrefabs : MonoBehaviour {
     public  GameObject prefab1;//prefab of first projectile noises
     public  GameObject prefab2;//prefab of second projectile explosion noises
     public  GameObject prefab3;//prefab of Alleria's untrue reckoning noises
     public  GameObject prefab4;//prefab of Alleria's jump noise
     public  GameObject prefab5;//prefab of an enemy's laugh
     public Vector3 explosionPos = new Vector3(0,1000,0);
     public IEnumerator  Start (){
         yield return new WaitForSeconds (1.5f);
         // Spawned 1800 units ahead of the camera and 900 up, so the sounds load and play out of
         // view; the 1.5 second wait gives Camera.main time to exist.
         explosionPos = Camera.main.transform.position + Camera.main.transform.forward * 1800 + new Vector3(0,900,0);
         // Each prefab is spawned once at the same point; the copies are never removed here.
         Instantiate(prefab1,explosionPos, Quaternion.identity);
         Instantiate(prefab2,explosionPos, Quaternion.identity);
         Instantiate(prefab3,explosionPos, Quaternion.identity);
         Instantiate(prefab4,explosionPos, Quaternion.identity);
         Instantiate(prefab5,explosionPos, Quaternion.identity);
     }
}
