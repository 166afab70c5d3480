/*
 * Picks a zombie's type and motion code for a spawn level. Level 1 is fixed, levels 2 to 4 draw
 * from small random tables, and any other level leaves the caller's ref values as they were. The
 * enum names the starting situations that the zombie classes switch on each FixedUpdate.
 */
using UnityEngine;

public class CZombieRespawn : MonoBehaviour 
{
	public enum EZombieStartingPoint
	{ 
		None,
		Hight, 
		Climb, 
		Land ,
		StandUp,
	}

	public int Type = 0;
	public int Motion = 0;	
	public EZombieStartingPoint eLevelMotion = EZombieStartingPoint.None;
	
	public void GetSpawnLevel(ref int level, ref int type, ref int motion)
	{
		if(level == 1)
		{
			type = 0;
			motion = 2;
		}
		else if (level == 2)
		{
			// The int overload of Random.Range excludes its upper bound, so only cases 0 to 2
			// occur: motion 2 one time in three and motion 3 two times in three.
			switch (  Random.Range(0, 3) )
			{
			case 0: type = 0; motion = 2; 	break;
			case 1: type = 0; motion = 3;  	break;
			case 2: type = 0; motion = 3;  	break;
			}
			
		}
		else if ( level == 3 )
		{
			switch (  Random.Range(0, 5) )
			{
			case 0: type = 0; motion = 2; 	break;
			case 1: type = 0; motion = 2;  	break;
			case 2: type = 1; motion = 2;  	break;
			case 3: type = 0; motion = 2;  	break;
			case 4: type = 1; motion = 2;  	break;
			}
		}
		else if ( level == 4 )
		{
			// Seven equally likely cases: type 1 in three of them and motion 3 in two.
			switch (  Random.Range(0, 7) )
			{
			case 0: type = 0; motion = 2; 	break;
			case 1: type = 1; motion = 2;  	break;
			case 2: type = 0; motion = 2;  	break;
			case 3: type = 0; motion = 3;  	break;
			case 4: type = 1; motion = 2;  	break;
			case 5: type = 0; motion = 3;  	break;
			case 6: type = 1; motion = 2;  	break;
			}
		}	

	}
}
