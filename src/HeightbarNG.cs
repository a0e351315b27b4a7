/*
 * Drives a UI Slider altimeter and colours its bar and target box by how close the aircraft's
 * normalised height is to targetHeight. The altimeter is hidden at Start and shown by StartFlying,
 * or by Unpause after 1.5 s. BombGone and Pause hide it and stop updates. While active, every
 * frameSkip-th LateUpdate maps aircraft y through InverseLerp and the heightmap curve into the
 * slider value.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class HeightbarNG : MonoBehaviour
	{
		public GameObject altimeter;

		public float planeMin;
		public float planeMax = 2000.0f;
		public Transform aircraft;
		public int frameSkip = 5;
		public Image altTargetBoxImage;
		public Image altBarImage;
		public Color correctHeightCol = Color.green;
		public Color defaultCol = Color.yellow;
		public Color dangerCol = Color.red;
		public float targetHeight = 0.145f;
		public float targetNullArea = 0.02f;
		public AnimationCurve heightmap = new AnimationCurve( new Keyframe(0f, 0f), new Keyframe(0.025f, 0.25f), new Keyframe(0.146f, 0.681f), new Keyframe(1f, 1f) );
		private float timeout;
		private bool heightOn = true;
		private float maxDamage;
		private float yValue;
		private int frameCount = 5;
		private Slider slider;
		private float maxTargetHeight = 0.06f;
		private float minTargetHeight = 0.05f;
		private bool altimaterActive;
	
	
		public virtual void Start ()
		{
			// With the defaults, the on-target band runs from 0.125 to 0.165, with both ends
			// excluded.
			maxTargetHeight = targetHeight + targetNullArea;
			minTargetHeight = targetHeight - targetNullArea;

			slider = (Slider)altimeter.GetComponent(typeof(Slider));
			slider.value = 0.1f;
			altTargetBoxImage.color = defaultCol;
			altBarImage.color = defaultCol;
			altimeter.SetActive(false);
		}
	
		public virtual void LateUpdate ()
		{
			if(!altimaterActive) return;
			frameCount--;
			if (frameCount>0) return;
			frameCount = frameSkip;
			
			// if the altimeter is on and the player plane is not destroyed
			if(heightOn && aircraft)
			{
				// With the defaults, y 100 gives input 0.05, which the curve maps to a value
				// between its 0.25 and 0.681 keys.
				yValue = heightmap.Evaluate(Mathf.InverseLerp(planeMin, planeMax, aircraft.position.y));
				slider.value = yValue;
				if (yValue<maxTargetHeight && yValue>minTargetHeight)
					altTargetBoxImage.color = altBarImage.color = correctHeightCol;

				else 
				{
            		// Above the band, the colour fades from correctHeightCol toward defaultCol by
            		// sqrt(yValue), so 0.25 gives the halfway colour. At or below the band's lower
            		// edge, it shows dangerCol.
            		altTargetBoxImage.color = altBarImage.color = yValue >= maxTargetHeight ? Color.Lerp(correctHeightCol, defaultCol, Mathf.Pow(yValue, 0.5f)) : dangerCol;
				}
			}
		}
	
		public virtual void StartFlying ()
		// Send from MovePlayerPlane when fading in
		{
			altimeter.SetActive(true);
    		altimaterActive = true;
		}
	
		public virtual void BombGone ()
		{
			altimeter.SetActive(false);
			altimaterActive = false;
		}

		public virtual void Pause ()
		// Send from MovePlayerPlane
		{
			altimeter.SetActive (false);
			altimaterActive = false;
		}

		public virtual IEnumerator Unpause(){
			yield return new WaitForSeconds (1.5f);
			altimeter.SetActive (true);
			altimaterActive = true;
		}
}
