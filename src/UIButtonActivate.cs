using UnityEngine;

/// <summary>
/// Simple script that allows you to easily toggle the activation of an object.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Object that will be activated or deactivated.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Whether the target will be activated or deactivated.
	/// </summary>

	public bool state = true;

	/// <summary>
	/// Activate or deactivate the target object when the button gets clicked. Typically used to close dialogs.
	/// </summary>

	void OnClick ()
	{
		// A missing target makes the click do nothing.
		if (target != null)
		{
			// Applies the same state on every click rather than toggling.
			NGUITools.SetActive(target, state);
		}
	}
}
