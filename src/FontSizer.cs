/*
 * Scales the GUIText font size with screen width: with the defaults, a 2048-wide screen gives
 * 2048/1024*40 = 80.
 */
using UnityEngine;

[System.Serializable]
public class FontSizer : MonoBehaviour
	{
		public int localSize = 40;
		public int refRes = 1024;
	
		public float ls;
		public float rr;
	
	
		public virtual void Awake ()
		{
			ls = localSize;
			rr = refRes;
		}
	
	
		public virtual void Start ()
		{
			GetComponent<GUIText>().fontSize = Mathf.FloorToInt(Screen.width/rr*ls);
		}
}
