using UnityEngine;

/// <summary>
/// The lobby's button: a tap runs its onClick like any NGUI button, then hands the button to
/// AnimButton, whose pop-in tween tells LobbyManager.DoFinished which button it was when it ends.
/// </summary>
public class MyButton : UIButton
{
	public float duration = 0.2f;

	protected override void OnClick()
	{
		if (!enabled)
			return;

		base.OnClick();
		AnimButton anim = (AnimButton)FindObjectOfType(typeof(AnimButton));
		anim.SetTartget(gameObject, duration);
	}
}
