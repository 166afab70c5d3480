/*
 * Moves the object to world position (0, -250, 0) as soon as it is created.
 */
using UnityEngine;

public class LobbyDayWindow : MonoBehaviour
{
	void Awake()
	{
		transform.position = Vector3.down * 250f;
	}
}
