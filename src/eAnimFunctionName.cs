/// <summary>
/// Names that become an animation event's function name via ToString.
/// </summary>
public enum eAnimFunctionName
{
	DoEventAttackEnd	= 0,
	DoEventDamageEnd	= 1,
	DoEventDeathEnd		= 2,
	DoEventClimbEnd		= 3,
}
