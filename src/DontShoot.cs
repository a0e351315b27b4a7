using UnityEngine;

[System.Serializable]
public class DontShoot : MonoBehaviour {

	/// <summary>
	/// Sets only the local y offset of the aim point, keeping x and z.
	/// </summary>
	void MoveAimpointUp ( float yOffset ) {
		float self_ = yOffset;Vector3 temp = transform.localPosition; temp.y = self_; transform.localPosition = temp;
	}

	public void Main() {}
}
