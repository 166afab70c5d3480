using UnityEngine;

/// <summary>
/// Has no logic; CInUI_Result_Main only switches its object on.
/// </summary>
public class CInUI_Result_Mission : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}


	// Update is called once per frame
	void Update ()
	{
	}
}
