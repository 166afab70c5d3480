/*
 * A Normal zombie that, at the end of its ground path, sets bEnd and starts a coroutine named
 * PointWalk instead of attacking at once. The PointWalk here finds the player's enemy point group
 * by a fixed scene path and picks its next child in round-robin through the static
 * TargetPointIndexCount. It turns toward that child every 0.01 s until within 1 unit, then faces
 * the target and starts DoAttack.
 */
using UnityEngine;
using System.Collections;

public class CZombieType_TargetWalk : CZombieType_Normal 
{

	public CZombieType_TargetWalk() : base()
	{}
	
	/// <summary>
	/// Shared by all instances, including ScenarioTargetWalk, so consecutive arrivals take
	/// different target children.
	/// </summary>
	public static int TargetPointIndexCount = 0;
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
		// Looked up by name each time PointWalk starts; it uses the first child under enemyPoint.
		Transform form = GameObject.Find("attachPlayer").transform.FindChild("HummerModel/playerPoint/enemyPoint").GetChild(0);
		
		int max = form.childCount;
		
		CZombieType_TargetWalk.TargetPointIndexCount ++;
		CZombieType_TargetWalk.TargetPointIndexCount %= form.childCount;
		
		Vector3 target = form.GetChild(CZombieType_TargetWalk.TargetPointIndexCount).position;
		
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
			
			yield return new WaitForSeconds(0.01f);
		}
		
	}
	
}
