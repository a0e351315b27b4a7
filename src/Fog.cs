/*
 * Sets scene fog from a 0–1 value: Start waits three seconds, then calls SetDifficulty(0.5), which
 * lerps the fog start and end distances between the min/max pairs.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Fog : MonoBehaviour
	{
		public float minFogNear = 3000;
		public float maxFogNear = 500;
		public float minFogFar = 4000;
		public float maxFogFar = 2500;
	
	
		public virtual IEnumerator Start ()
		{
			yield return new WaitForSeconds(3); // wait for near/far clip values to be set in the editor
			SetDifficulty(0.5f);
		}
	
	
		public virtual void SetDifficulty (float lod)
		{
			RenderSettings.fogStartDistance = Mathf.Lerp(minFogNear, maxFogNear, lod);
	
			RenderSettings.fogEndDistance = Mathf.Lerp(minFogFar, maxFogFar, lod);
	
			// At lod 0.5 this sends 3250, midway between 4000 and 2500. Objects without a
			// FogDistanceIs receiver are ignored.
			transform.parent.BroadcastMessage("FogDistanceIs", Mathf.Lerp(minFogFar, maxFogFar, lod), SendMessageOptions.DontRequireReceiver);
		}
}
