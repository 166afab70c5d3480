/*
 * Sets every material on Map's renderer to one named shader, looked up once by Shader.Find.
 */
using UnityEngine;

/// <summary>
/// 맵에 둬야 합니다 
/// </summary>
public class CMaterial : MonoBehaviour
{	
	public GameObject Map;

	void Awake()
	{		
		int Count = Map.GetComponent<Renderer>().materials.Length;		
		Shader shader = Shader.Find("MADFINGER/Environment/Virtual Gloss Per-Vertex Additive (Supports Lightmap)");

		for(int i = 0; i < Count; i++)
		{					
			Map.GetComponent<Renderer>().materials[i].shader = shader;
		}
	}
}
