/*
 * A zombie that follows its root path in full 3D, height included. Each FixedUpdate, unless it is
 * dead, runs DotProc and then Checked. Checked steers toward the current root point and moves
 * toward it. Within squared distance 5 of the last point it faces the target, starts the DoAttack
 * coroutine and sets bEnd, which stops further path steps. Damage is ignored during Damage_5, and
 * Init resumes the gait 0.8 s later.
 */
using UnityEngine;

public class CZombieType02 : CZombieBase 
{


	public void Awake()
	{
		base.Awake();
	}
	
	void Start()
	{
		base.Start();
	}
	
	// Idle
	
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
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;

		base.DoDamage(ref hitName);
	
		Invoke("Init", 0.8f);

	}

	protected override Quaternion RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero) return Quaternion.identity;
		Quaternion rot = MyTransform.rotation;
		Quaternion to = Quaternion.LookRotation(dir);
		
		// Turns a fraction 5*deltaTime of the remaining angle per call, about 10% at a 0.02 s
		// step. The return value is always identity; the result is the rotation written to
		// MyTransform.
		rot = Quaternion.Slerp(rot, to, 5f * UnityEngine.Time.deltaTime);
		Vector3 temp = rot.eulerAngles;
		rot = Quaternion.Euler(temp);
		MyTransform.rotation = rot;
		
		return Quaternion.identity;
	}
	
	public override void Checked ()
	{
		if(bEnd) return;
		
		
		
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;
			
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		// This is a squared distance, so the test below means within about 2.24 units.
		Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		Rootdata.dir = Rootdata.vec - MyTransform.position;		
		RotateTowards(Rootdata.dir);
		
					
		if(Rootdata.dist < 5)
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
				
		// target equals the root point itself, and MoveTowards caps the step at 10*deltaTime, so
		// it moves at up to 10 units/s without overshooting.
		Vector3 target = MyTransform.position + Rootdata.dir;
		MyTransform.position = Vector3.MoveTowards(MyTransform.position, target, Time.deltaTime * 10f);
	}
	void Init()
	{
		switch (CurAnim) 
		{
			case (int)CZombieManager.EZombieAnimationState.Run: DoRun(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Walk: DoWalk(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Wait: DoWait(); 	break;
		}
	}
	
	public override void FixedUpdate ()
	{		
		if(bDeath) return;
				
		DotProc();
		
		Checked();

	}
}
