using UnityEngine;

/// <summary>
/// Replaces the scene's lightmaps with five entries: index 1 loads the Day far textures, 2 the
/// Night ones, and any other index leaves all five empty.
/// </summary>
public class LightMapApply {
	public static void InitLightmaps( int index ) {
		LightmapData[] lightmaps = new LightmapData[5];
		for(int i = 0; i < 5; i++) {
			lightmaps[i] = new LightmapData();
		}

		for( int i = 0; i < 5; i++ ) {
			if( index == 1 ) {
				lightmaps[i].lightmapFar = Resources.Load("LightMap/Day/LightmapFar-" + i, typeof(Texture2D)) as Texture2D;
			}
			if( index == 2 ) {
				lightmaps[i].lightmapFar = Resources.Load("LightMap/Night/LightmapFar-" + i, typeof(Texture2D)) as Texture2D;
			}
		}

		LightmapSettings.lightmaps = lightmaps;
	}
}
