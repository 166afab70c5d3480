namespace AnimationOrTween
{
	/// <summary>
	/// What events will trigger the animation playback.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from 0 in listed order. Unity stores the number, so inserting or
		/// reordering members changes what saved components select.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Used to determine whether something should be enabled or not enabled based on the direction.
	/// Reverse usually means that we're playing the animation backwards (non-collapsed state).
	/// Forward means we're playing it forward (collapsed state).
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Used to determine whether we want to disable the game object after completing the animation.
	/// Forward (Collapsed) means to do it when animating towards 'Forward'.
	/// Reverse (Expanded) means to do it when animating towards 'Reverse'.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: -1 goes with Reverse and 1 with Forward, so the two match by
		/// number.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do with the target when the animation is played.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
