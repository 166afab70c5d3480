/*
 * At Start, sets every material on this renderer to the shader named by the name field.
 */
using UnityEngine;

public class CEffectShaderInit : MonoBehaviour 
{
    public string name;

    void Start () 
    {
        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; ++i)
        {
            this.GetComponent<Renderer>().materials[i].shader = Shader.Find(name);
        }
	}
}
