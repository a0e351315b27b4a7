/*
 * Scrolls the material's main texture each frame by elapsed time multiplied by each axis speed.
 */
using UnityEngine;

public class AnimateUVs : MonoBehaviour {
	
	public float scrollSpeedU = 0.1f;
	public float scrollSpeedV = 0.05f;

	void Update() {
		float offsetU = Time.time * scrollSpeedU;
		float offsetV = Time.time * scrollSpeedV;
		this.renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetU, offsetV) );
	}
}
