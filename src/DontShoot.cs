/*
 * Sets this object's local y to the offset received by message, keeping x and z.
 */
using UnityEngine;

[System.Serializable]
public class DontShoot : MonoBehaviour {

	void MoveAimpointUp ( float yOffset ) {
		Vector3 temp = transform.localPosition; temp.y = yOffset; transform.localPosition = temp;
	}

	public void Main() {}
}
