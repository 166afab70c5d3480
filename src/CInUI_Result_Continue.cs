/*
 * Sets this object's TextMesh to the localized Continue string on Start.
 */
using UnityEngine;

public class CInUI_Result_Continue : MonoBehaviour
{
	public GameObject Continue;

	void Start ()
	{
		GetComponent<TextMesh>().text = StringData.instace.GetResultMissionString().Continue;
	}

}
