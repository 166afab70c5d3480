/*
 * A Normal zombie that walks its ground path and, at the last point, only sets bEnd, with no
 * attack. FreeWalk wanders among random children of the free root's first child. Each time it gets
 * within 1 unit of one, it picks another, and it turns toward its target every 0.01 s until death.
 */
using UnityEngine;
using System.Collections;

public class CZombieType_Walk : CZombieType_Normal 
{


	public CZombieType_Walk() : base() 
	{
		
	}
	
	public override void Set (int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
	{
		base.Set (motion, spawnIdx, hight);
	}
	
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
				bEnd = true;
			}
			
			Rootdata.currentIndex ++;
		}
		
	}
	
	protected System.Collections.IEnumerator FreeWalk()
	{
		Transform form = CRootRespawnManager.Instance.GetRootFree();
		
		int max = form.GetChild(0).childCount;
		
		// The int Random.Range excludes max, giving 0 to max-1, and may pick the same child again.
		int index = Random.Range(0, max);
		
		Vector3 target = form.GetChild(0).GetChild(index).position;
		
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
				index = Random.Range(0, max);		
				target = form.GetChild(0).GetChild(index).position;
			}
			
			yield return new WaitForSeconds(0.01f);
		}
		
	}
	
}
