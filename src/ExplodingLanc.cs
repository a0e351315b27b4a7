using UnityEngine;

/// <summary>
/// The exploding plane: carries on at the velocity the plane had, which BlowupPlane stores in lastV
/// before the explosion is made.
/// </summary>
[System.Serializable]
public class ExplodingLanc : MonoBehaviour {
	public static Vector3 lastV;
	private Vector3 velocity;

	void Start () {
		velocity = lastV;
	}

	void Update () {
		transform.position += velocity * Time.deltaTime;
	}
}
