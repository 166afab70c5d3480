/*
 * A TargetWalk zombie whose walk target comes from CRootRespawnManager's player target point. When
 * its ground path ends, NoneHightChecked sets bEnd and starts a coroutine by the name PointWalk.
 * The PointWalk here picks the next child of that point in round-robin and turns toward it until
 * within 1 unit, then faces the target and starts DoAttack.
 */
using UnityEngine;
using System.Collections;

public class CZombieType_ScenarioTargetWalk : CZombieType_TargetWalk 
{
	public CZombieType_ScenarioTargetWalk() : base() { }

	protected override void NoneHightChecked ()
	{
		if(bEnd) return;
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		Rootdata.dist = XZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		
		
		
		Rootdata.dir = Rootdata.vec - MyTransform.position;
		Rootdata.dir.y = 0;
		RotateTowards(Rootdata.dir);
		
					
		if(Rootdata.dist < 1)
		{			
			if(MoveRootMax == Rootdata.currentIndex)
			{			
				StartCoroutine("PointWalk");
				
				bEnd = true;
			}
			
			Rootdata.currentIndex ++;
		}
	}

	protected System.Collections.IEnumerator PointWalk()
	{
		Transform playerTarget = CRootRespawnManager.Instance.GetPlayerTargetPoint();
		
		int max = playerTarget.childCount;
		
		// The counter is static and shared with TargetWalk, so successive zombies spread over the
		// children; with 3 children the picks cycle 1, 2, 0.
		CZombieType_TargetWalk.TargetPointIndexCount ++;
		CZombieType_TargetWalk.TargetPointIndexCount %= playerTarget.childCount;
		
		Vector3 target = playerTarget.GetChild(CZombieType_TargetWalk.TargetPointIndexCount).position;
		
		float dist = 0;
		Vector3 dir = Vector3.zero;
		while(true)
		{
			if(bDeath) break;
			
			
			dist = XZSqrMagnitude(target, MyTransform.position);
			dir = target - MyTransform.position;
			dir.y = 0;
			RotateTowards(dir);			
			
			if(dist < 1)
			{			
				Vector3 pos = ObjData.target.transform.position;
				pos.y = 0;
				transform.LookAt(pos);
				DoWait();
				
				StartCoroutine("DoAttack");
				Anim.applyRootMotion = false;
				
				break;
			}
			
			// Rechecks every 0.01 s; the loop ends only on death or arrival.
			yield return new WaitForSeconds(0.01f);
		}
		
	}
	
}
