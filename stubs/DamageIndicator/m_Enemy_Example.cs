// Stand-in for the damage-indicator demo's enemy script: only the rate field the level picker (DI_Level) sets.
using UnityEngine;

public class m_Enemy_Example : MonoBehaviour
{
	public float m_Rate = 1f;
}
