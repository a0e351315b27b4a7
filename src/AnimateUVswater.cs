/*
 * Scrolls the material's main texture and bump map by the same time-based offset, so the surface
 * and its normals move together.
 */
using UnityEngine;

public class AnimateUVswater : MonoBehaviour {

	public float scrollSpeedU = 0.1f;
	public float scrollSpeedV = 0.05f;

	void Update() {
		float offsetU = Time.time * scrollSpeedU;
		float offsetV = Time.time * scrollSpeedV;
		this.renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetU, offsetV) );
		this.renderer.material.SetTextureOffset("_BumpMap", new Vector2(offsetU, offsetV) );
	}
}
