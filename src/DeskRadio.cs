/*
 * Stops this object's audio source when sent a StopMusic message.
 */
using UnityEngine;

[System.Serializable]
public class DeskRadio : MonoBehaviour {

	void StopMusic ( ) {
		audio.Stop();
	}

	public void Main() {}
}
