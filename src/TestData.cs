/*
 * Keeps static gun ownership, the two equipped gun codes and currency amounts, with helpers that
 * copy the equipped pair into MasterData and test a code for membership.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestData : MonoBehaviour
{
	void Start () 
	{
	}	
	
	public static List<int> ownedGunList = new List<int>();
	public static int[] equippedGunArr = new int[2];
	public static int gold = 999999;
	public static int money = 999999;
	
	public static void WeaponDataSetting(){
		int DataLength = Server.DataTable.Weapon.Length;
		
		// Slot 0 becomes Weapon1 and slot 1 becomes Weapon2.
		MasterData.Weapon1 = equippedGunArr[0];
		MasterData.Weapon2 = equippedGunArr[1];
	}
	
	/// <summary>
	/// Linear scan of the owned list; it returns false on an empty list.
	/// </summary>
	public static bool IsOwnedGun(int code)
	{
		foreach(int ownedCode in ownedGunList)
		{
			if(code == ownedCode)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Checks both equipped slots for the code.
	/// </summary>
	public static bool IsEquippedGun(int code)
	{
		foreach(int equippedCode in equippedGunArr)
		{
			if(code == equippedCode)
			{
				return true;
			}
		}
		return false;
	}
}
