/*
 * Only holds a GUIStyle assigned in the Inspector and defines no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class GUIHelpBook : MonoBehaviour
	{
		public GUIStyle textStyle;
	}
