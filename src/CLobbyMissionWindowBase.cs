using UnityEngine;

/// <summary>
/// Empty common base for lobby mission windows.
/// </summary>
public class CLobbyMissionWindowBase : MonoBehaviour {
		
}
