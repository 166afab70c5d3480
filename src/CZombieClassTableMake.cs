/*
 * Holds a value struct that groups a zombie class's type, motion number, health and power, filled
 * by its constructor.
 */
using UnityEngine;
public class CZombieClassTableMake {	
	
	#region <Instance>
	
	public struct CZombieClassType
	{
		public int Type;	
		public int Motion;		
		public float Health;	
		public float Power;	
		
		public CZombieClassType(int type, int motion, float health, float power)
		{
			Type = type;	
			Motion = motion;	
			Health = health;	
			Power = power;	
		}
	}	
	
	#endregion	
}
