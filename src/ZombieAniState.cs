/// <summary>
/// Zombie state codes from 0, each one less than the matching CDefineManager Zombie constant.
/// </summary>
public static class ZombieAniState {
	public const int Wait = 0;
	public const int Walk = 1;
	public const int Run = 2;
	public const int Attack = 3;
	public const int Damage = 4;
	public const int Death = 5;
	public const int GreatDeath = 6;
	public const int Lie = 7;
	public const int StandUp = 8;
}
