/*
 * A zombie that mostly defers to CZombieBase and adds recovery after a hit. A hit plays the base
 * damage reaction, then Init restarts whichever of run, walk or wait CurAnim holds 0.9 s later.
 * Update keeps CurAnim in step with the animator's Walk_2 and Wait_1 states, so Init resumes the
 * gait that was playing.
 */
using UnityEngine;

public class CZombieType01 : CZombieBase 
{

	Transform StartPos;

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
		if(Anim != null)
		{
			StartAnimation(ref CurAnim);


		}
	}
	// Idle
	public override void DoWalk ()
	{
		base.DoWalk ();
	}
	public override void DoWait ()
	{
		base.DoWait ();
	}
	// death
	public override void DoDeath()
	{
		bDeath = true;
		bEnd = true;
		base.DoDeath();
	}
	public override void DoDamage(ref string hitName)
	{
		// Hits during Damage_5 are ignored, so repeated hits don't queue extra Init calls.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;

		base.DoDamage(ref hitName);


		Invoke("Init", 0.9f);
	}
	public override void DoClimb()
	{
		base.DoClimb();
	}
	
	

	void Update () 
	{
		// 애니메이션 현재 상태에 따른 값 초기화 
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Walk_2")) CurAnim = (int)CZombieManager.EZombieAnimationState.Walk;
		else if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Wait_1")) CurAnim = (int)CZombieManager.EZombieAnimationState.Wait;
	}

	void Init()
	{
		// Other CurAnim values, such as Death, match no case and leave the animator alone.
		switch (CurAnim) 
		{
			case (int)CZombieManager.EZombieAnimationState.Run: DoRun(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Walk: DoWalk(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Wait: DoWait(); 	break;
		}
	}
}
