using UnityEngine;

// 파티클의 쉐이더를 지정한 이름의 쉐이더로 모두 바꿔준다.
public class CParticleShaderInit : MonoBehaviour 
{
	public string name;

	// Use this for initialization
	void Start () 
	{
		// Materials come from the Renderer, but the shader is set on the ParticleRenderer's
		// materials.
		for(int i=0; i < GetComponent<Renderer>().materials.Length; i++)
		{
			GetComponent<ParticleRenderer>().materials[i].shader = Shader.Find(name);
		}
	}
}
