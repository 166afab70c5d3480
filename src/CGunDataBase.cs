using UnityEngine;

/// <summary>
/// Stats of the equipped guns, one entry per slot (1 right, 2 left), kept apart. The stats come
/// from the weapon table row for the player's upgrade level (base id plus LV - 1, as the weapon
/// shop reads it); the loaded and spare rounds from the player's own entry in WeaponList.
/// </summary>
public class CGunDataBase
{
	public class CInfo
	{
		public int Id;					// base weapon id, 0 for an empty slot
		public int Level;				// upgrade level 1 to 4
		public int Position;			// slot 1 or 2
		public int Type;				// crosshair: table RangeType
		public int Magazine;			// rounds loaded
		public int MagazineUse;			// spare rounds
		public int MagazineLimit;		// magazine size
		public float Rate;				// seconds between shots: table Velocity
		public float Range;
		public float Weight;
		public float Power;
	}

	private CInfo[] Slot = new CInfo[] { new CInfo(), new CInfo() };

	/// <summary>
	/// Fills the slot (1 or 2) for weaponId; id 0 leaves the slot empty. A weapon the player does
	/// not own (the sniper's 109000) is level 1 with a full magazine and no spare rounds.
	/// </summary>
	public void DataBaseInit(int weaponId, int slot)
	{
		CInfo info = new CInfo();
		info.Position = slot;
		Slot[slot - 1] = info;

		if (weaponId == 0)
			return;

		info.Id = weaponId;

		bool bOwned = false;
		int level = 0;
		int bullet = 0;
		int totalBullet = 0;
		ServerDataWeapon[] userList = Server.UserData.WeaponList;
		for (int i = 0; userList != null && i < userList.Length; ++i)
		{
			if (userList[i].ID == weaponId)
			{
				bOwned = true;
				level = Mathf.Clamp(userList[i].LV - 1, 0, 3);
				bullet = userList[i].Bullet;
				totalBullet = userList[i].TotalBullet;
				break;
			}
		}
		info.Level = level + 1;

		// The upgraded row, or the base row when the table has no row for that level.
		ServerTableWeapon row;
		if (!FindRow(weaponId + level, out row))
			FindRow(weaponId, out row);

		info.Type = row.RangeType;
		info.MagazineLimit = row.Magazine;
		info.Rate = (float)row.Velocity;
		info.Range = (float)row.Range;
		info.Weight = (float)row.Weight;
		info.Power = (float)row.Power;

		info.Magazine = bOwned ? bullet : row.Magazine;
		info.MagazineUse = bOwned ? totalBullet : 0;
	}

	/// <summary>
	/// gunType is the index in the gun list, which holds only the filled slots in slot order, so
	/// with slot 1 empty index 0 is slot 2.
	/// </summary>
	public CInfo GetGunData(ref int gunType)
	{
		int index = 0;
		for (int i = 0; i < Slot.Length; ++i)
		{
			if (Slot[i].Id == 0)
				continue;
			if (index == gunType)
				return Slot[i];
			++index;
		}
		return Slot[0];
	}

	private bool FindRow(int weaponId, out ServerTableWeapon row)
	{
		ServerTableWeapon[] table = Server.DataTable.Weapon;
		for (int i = 0; table != null && i < table.Length; ++i)
		{
			if (table[i].WeaponID == weaponId)
			{
				row = table[i];
				return true;
			}
		}
		row = new ServerTableWeapon();
		return false;
	}
}
