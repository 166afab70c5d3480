/*
 * Declares no members; the lobby level-window classes derive from it.
 */
using UnityEngine;

public class CLobbyLevelWindowBase : MonoBehaviour {
}
