/*
 * Unity component whose Awake is empty, so it runs no code.
 */
using UnityEngine;

public class CLobbyLastMission : MonoBehaviour 
{
	void Awake()
	{
	}
}
