/*
 * Dispatches like CAIPathNode but skips DotProc and has no StandUp case, so a zombie in StandUp
 * never advances.
 */
using UnityEngine;

public class CZombieAI_SniperMode_Walk : CAIPathNode {

	
	
	public override void FixedUpdate()
	{
		if( bEnd )
		{
			return;
		}
		
		switch( HightState )
		{
		case CZombieRespawn.EZombieStartingPoint.Hight:
			Hight();
			break;
		case CZombieRespawn.EZombieStartingPoint.Climb:
			Climb();
			break;
		case CZombieRespawn.EZombieStartingPoint.Land:
			Land();
			break;
		}
	}
}
