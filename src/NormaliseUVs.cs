/*
 * Clamps the attached mesh's UVs into the 0 to 1 range at start, printing the index and value of
 * out-of-range components, then removes this component.
 */
using UnityEngine;

public class NormaliseUVs : MonoBehaviour{
	
	public void Start(){
		Vector2[] UVs = new Vector2[(GetComponent(typeof(MeshFilter)) as MeshFilter).mesh.vertices.Length];
		
		UVs = (GetComponent(typeof(MeshFilter)) as MeshFilter).mesh.uv;
		
		for (int i = 0; i < UVs.Length; i++){
			if(UVs[i].x > 1 || UVs[i].x < 0)
				print("location " + i + " UV x " + UVs[i].x);
			if(UVs[i].y > 1 || UVs[i].y < 0)
				print("location " + i + " UV x " + UVs[i].y);
			
			// Each axis is clamped on its own, so (1.3, -0.2) becomes (1, 0).
			UVs[i] = new Vector2(Mathf.Clamp01(UVs[i].x), Mathf.Clamp01(UVs[i].y));
			(GetComponent(typeof(MeshFilter)) as MeshFilter).mesh.uv = UVs;
			Destroy(this);
		}
	}
}
