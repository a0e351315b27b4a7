/*
 * At start, sorts the screen width into a device class and sets the active terrain's heightmap
 * detail from it. Widths of 480 or less get coarser terrain, and every other class gets full
 * detail.
 */
using UnityEngine;

public class SetTerrainLOD : MonoBehaviour {
	
	public virtual void Start () {
		
		int deviceNum = GetDeviceNum();
		
		SetTerrainValues(deviceNum);
	}
	
	public virtual int GetDeviceNum () {
		
		if (Screen.width <= 480)
			return 0;
		
		if (Screen.width > 480 && Screen.width <= 960)
			return 1;
		
		// 1136 is above 1024 and would otherwise fall through to class 3, but class 1 and the
		// default apply the same values.
		if (Screen.width == 1136)
			return 1;
		
		if (Screen.width > 960 && Screen.width <= 1024)
			return 2;
		
		return 3;
		
	}
	
	public virtual int SetTerrainValues(int devNum){
		
		switch (devNum){
			
			case 0:
			
				// Maximum LOD 1 leaves out the finest heightmap level, pixel error 8 allows
				// coarser geometry, and the low-resolution base map starts at 500 units.
				Terrain.activeTerrain.heightmapMaximumLOD = 1;
				Terrain.activeTerrain.heightmapPixelError = 8;
				Terrain.activeTerrain.basemapDistance = 500;
				
				break;
			
			case 1:
			
				Terrain.activeTerrain.heightmapMaximumLOD = 0;
				Terrain.activeTerrain.heightmapPixelError = 4;
				Terrain.activeTerrain.basemapDistance = 2000;
				
				break;
			
			case 2:
			
				Terrain.activeTerrain.heightmapMaximumLOD = 0;
				Terrain.activeTerrain.heightmapPixelError = 4;
				Terrain.activeTerrain.basemapDistance = 2000;
				
				break;
			
			default:
		
				Terrain.activeTerrain.heightmapMaximumLOD = 0;
				Terrain.activeTerrain.heightmapPixelError = 4;
				Terrain.activeTerrain.basemapDistance = 2000;
				
				break;
			
			
		}
		
		// Returns 0 for every class, so callers learn nothing from the result.
		return(0);
		
	}
	
	public virtual void Main () {
	}
}
