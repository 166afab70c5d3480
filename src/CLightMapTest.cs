/*
 * At start, puts the assigned texture into the first lightmap slot's far map, logs its name, and
 * writes the array back to the scene's lightmap settings.
 */
using UnityEngine;

public class CLightMapTest : MonoBehaviour {

    private LightmapData[] lightMapArray;
    private LightmapData data;
    public Texture2D Textures;

    void Start () {
        lightMapArray = LightmapSettings.lightmaps;
        lightMapArray[0].lightmapFar = Textures;
        Debug.Log(lightMapArray[0].lightmapFar.name);
        LightmapSettings.lightmaps = lightMapArray;
    }


    void Update () {
	
	}
}
