/*
 * A zombie whose FixedUpdate dispatches on HightState: Hight runs Checked, Climb and Land run
 * NoneHightChecked, and other states only run DotProc. Checked is phased by path index. At index 1
 * the zombie slides fast to that point in 3D. On first reaching index 2 it plays a stand-up and
 * picks walk or run. Otherwise it only turns on the ground plane. Both path methods advance
 * currentIndex when close. At the last point they face the target, start DoAttack and set bEnd.
 */
using UnityEngine;

public class CZombieType03 : CZombieBase 
{


	public void Awake()
	{
		base.Awake();
	}
	
	void Start()
	{
		base.Start();
	}
	
	void OnEnable()
	{		
		if(Anim!=null)	StartAnimation(ref StartAnim);		
	}
	
	public override void DoClimb()
	{		
		base.DoClimb();
	}
	public override void DoWait ()
	{
		base.DoWait ();
	}
	// death
	public override void DoDeath()
	{
		bDeath = true;
		base.DoDeath();
	}
	public override void DoDamage(ref string hitName)
	{
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;

		base.DoDamage(ref hitName);
	
		Invoke("Init", 0.8f);

	}
	
	void Init()
	{
		// Init is scheduled both by damage and by the stand-up, so this check keeps a delayed call
		// from putting a dead zombie back into a move animation.
		if(bDeath) return;
		switch (CurAnim) 
		{
			case (int)CZombieManager.EZombieAnimationState.Run: DoRun(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Walk: DoWalk(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Wait: DoWait(); 	break;
		}
	}
	/// <summary>
	/// Limits the stand-up branch to one run per instance; nothing in this class resets it.
	/// </summary>
	bool StandUpOnce  = false;
	
	protected override Quaternion RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero) return Quaternion.identity;
		Quaternion rot = MyTransform.rotation;
		Quaternion to = Quaternion.LookRotation(dir);
		
		rot = Quaternion.Slerp(rot, to, 5f * UnityEngine.Time.deltaTime);
		Vector3 temp = rot.eulerAngles;
		rot = Quaternion.Euler(temp);
		MyTransform.rotation = rot;
		
		return Quaternion.identity;
	}
	public override void Checked()
	{
		if(bEnd) return;
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		
		
		// Height counts in the distance only up to index 1. From index 2 on, only the XZ plane
		// counts, so a point at a different height can still be reached.
		if(Rootdata.currentIndex <= 1)
			Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		else 
			Rootdata.dist = XZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		
		Rootdata.dir = Rootdata.vec - MyTransform.position;		
		
		if(Rootdata.currentIndex == 1)
		{ 	
			Vector3 target = MyTransform.position + Rootdata.dir;
			// Slides toward point 1 at 50 units/s with no turning.
			MyTransform.position = Vector3.MoveTowards(MyTransform.position, target, Time.deltaTime * 50f);
		}
		else if(Rootdata.currentIndex == 2 && !StandUpOnce)
		{
			Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Standup);
			StandUpOnce = true;
			
			Invoke("Init", 0.9f);
			
			// Cases 0 to 4: Walk two times in five, Run three times in five. Init reads CurAnim
			// 0.9 s later, starting the chosen gait after the stand-up.
			switch (Random.Range(0, 5) ) 
			{
			case 0: CurAnim = (int)CZombieManager.EZombieAnimationState.Walk; break;
			case 1: CurAnim = (int)CZombieManager.EZombieAnimationState.Walk; break;
			case 2: CurAnim = (int)CZombieManager.EZombieAnimationState.Run; break;
			case 3: CurAnim = (int)CZombieManager.EZombieAnimationState.Run; break;
			case 4: CurAnim = (int)CZombieManager.EZombieAnimationState.Run; break;
			}
			
		}
		else
		{
			Rootdata.dir.y = 0;
			RotateTowards(Rootdata.dir);
		}	
		
		// A squared 3 is about 1.73 units; NoneHightChecked uses the tighter 1.
		if(Rootdata.dist < 3)
		{			
			if(MoveRootMax == Rootdata.currentIndex)
			{			
				// end
				Vector3 tPos = ObjData.target.transform.position;
				tPos.y = 0;
				transform.LookAt(tPos);
				DoWait();
				
				StartCoroutine("DoAttack");
				Anim.applyRootMotion = false;
				bEnd = true;
			}
			
			Rootdata.currentIndex ++;
		}
	}
	
	void NoneHightChecked()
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
				// end
				Vector3 tPos = ObjData.target.transform.position;
				tPos.y = 0;
				transform.LookAt(tPos);
				DoWait();
				
				StartCoroutine("DoAttack");
				Anim.applyRootMotion = false;
				bEnd = true;
			}
			
			Rootdata.currentIndex ++;
		}
		
	}
		
	
	public override void FixedUpdate ()
	{		
		DotProc();
		
		// None and StandUp match no case, so the zombie does no path work in those states.
		switch (HightState) 
		{
		case CZombieRespawn.EZombieStartingPoint.Hight: 	Checked(); 				break;
		case CZombieRespawn.EZombieStartingPoint.Climb: 	NoneHightChecked(); 	break;
		case CZombieRespawn.EZombieStartingPoint.Land: 		NoneHightChecked(); 	break;
		
		}
	}
	
}
