/*
 * Positions this object as an altitude marker, recomputed on every frameSkip-th LateUpdate. The
 * aircraft's y is mapped from planeMin..planeMax onto minY..maxY, which Start shifts by offset,
 * and the parent's local y is subtracted.
 */
using UnityEngine;

[System.Serializable]
public class Heightbar : MonoBehaviour
	{
		public float pollDelay = 0.3f;
		public float scaleFactor = 0.01f;
		public float minY = -0.26f;
		public float maxY = 0.44f;
		public float offset = 0.0f;
		public float planeMin = 30.0f;
		public float planeMax = 3.0f;
		public Transform aircraft;
		public int frameSkip = 5;
		private float timeout;
		private bool heightOn = true;
		private float maxDamage;
		private float yValue;
		private int frameCount = 5;
	
		public virtual void Start ()
		{
			minY+=offset;
			maxY+=offset;
		}
	
		public virtual void LateUpdate ()
		{
			frameCount--;
			if (frameCount>0) return;
			frameCount = frameSkip;
			if(heightOn && aircraft)
			{
				// With the defaults, planeMin 30 lies above planeMax 3, so y 16.5 gives 0.5 and
				// yValue 0.09. InverseLerp clamps values outside the range.
				yValue = Mathf.Lerp(minY, maxY, Mathf.InverseLerp(planeMin, planeMax, aircraft.position.y));
				float y = transform.parent.transform.localPosition.y * -1 + yValue;
				Vector3 pos = transform.localPosition;
				pos.y = y;
				transform.localPosition = pos;
			}
		}
}
