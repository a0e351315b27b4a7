/*
 * Spawns the explosion prefab at this object's position a frame after the call, then one frame
 * later gives each child of the spawned root the root's layer.
 */
using UnityEngine;
using System.Collections;

public class MasterResetExplosion : MonoBehaviour
{

	public Transform explosionPrefab;
	
	// Use this for initialization
	public void Start ()
	{
	
	}

	public IEnumerator MasterAbortExplosion ()
	{
		if(explosionPrefab)
		{
			yield return null;
			var expl = Instantiate(explosionPrefab, transform.position, Quaternion.identity) as Transform;
			var lay = expl.gameObject.layer;
			yield return null;
			// Only direct children are changed, and deeper descendants keep their own layer.
			foreach(Transform child in expl)
			{
				child.gameObject.layer = lay;
			}
		}
	}

}
