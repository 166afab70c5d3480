/*
 * Checks how CGunDataBase builds each slot's gun info. Each DataBaseInit call gives a weapon id
 * and a slot position. GetGunData then returns the power and magazine limit from the weapon table
 * row picked by the player's level, and the rounds from the player's own weapon entry.
 */
using Xunit;

public class GunDataTests : EngineTest
{
	static ServerTableWeapon Row(int id, double power, int magazine)
	{
		// Only the id, power and magazine differ between rows; the other fields are fixed, so the
		// assertions depend on those three alone.
		return new ServerTableWeapon { WeaponID = id, Power = power, Magazine = magazine, Velocity = 0.1, Range = 50, Weight = 2, RangeType = 1 };
	}

	[Fact]
	public void EachSlotTakesTheTableRowOfThePlayersLevelAndKeepsItsOwnRounds()
	{
		// Level 2 of weapon 100100 reads row 100101, giving power 14 and a limit of 35, while the
		// 12 loaded and 90 spare rounds come from the player's entry.
		Server.DataTable.Weapon = new ServerTableWeapon[] { Row(100100, 10, 30), Row(100101, 14, 35), Row(100200, 25, 8) };
		Server.UserData.WeaponList = new ServerDataWeapon[] {
			new ServerDataWeapon { ID = 100100, LV = 2, Bullet = 12, TotalBullet = 90 },
			new ServerDataWeapon { ID = 100200, LV = 1, Bullet = 8, TotalBullet = 16 } };
		CGunDataBase guns = new CGunDataBase();
		guns.DataBaseInit(100100, 1);
		guns.DataBaseInit(100200, 2);

		int first = 0, second = 1;
		CGunDataBase.CInfo right = guns.GetGunData(ref first);
		CGunDataBase.CInfo left = guns.GetGunData(ref second);
		Assert.Equal(100100, right.Id);
		Assert.Equal(2, right.Level);
		Assert.Equal(14f, right.Power);
		Assert.Equal(35, right.MagazineLimit);
		Assert.Equal(12, right.Magazine);
		Assert.Equal(90, right.MagazineUse);
		Assert.Equal(100200, left.Id);
		Assert.Equal(25f, left.Power);
		Assert.Equal(16, left.MagazineUse);
	}

	[Fact]
	public void AGunThePlayerDoesNotOwnStartsFullWithNoSpareRoundsAndAnEmptySlotIsSkipped()
	{
		Server.DataTable.Weapon = new ServerTableWeapon[] { Row(109000, 80, 5) };
		Server.UserData.WeaponList = new ServerDataWeapon[0];
		CGunDataBase guns = new CGunDataBase();
		// Slot 1 gets id 0 and slot 2 gets a gun missing from the player's list, so index 0 yields
		// the slot-2 gun at level 1 with a full magazine of 5 and no spare rounds.
		guns.DataBaseInit(0, 1);
		guns.DataBaseInit(109000, 2);

		int first = 0;
		CGunDataBase.CInfo gun = guns.GetGunData(ref first);
		Assert.Equal(109000, gun.Id);
		Assert.Equal(2, gun.Position);
		Assert.Equal(1, gun.Level);
		Assert.Equal(5, gun.Magazine);
		Assert.Equal(0, gun.MagazineUse);
	}
}
