/*
 * The common zombie. FixedUpdate runs DotProc, then Checked for a Hight start or NoneHightChecked
 * for Climb and Land. Checked drops the zombie under gravity to the next root point's height,
 * plays a stand-up on landing past the first point, and advances points until the last one
 * switches it to Land and enables NavAgent. NoneHightChecked turns through the points on the
 * ground and, at the last one, starts the DoAttack loop. Subclasses override NoneHightChecked and
 * Init to change what happens at the end of the path.
 */
using UnityEngine;
using System.Collections;

public class CZombieType_Normal : CZombieBase 
{


	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void Start()
	{		
		base.Start();
	}
	
	void OnEnable()
	{		
		if(Anim!=null)	StartAnimation(ref StartAnim);
	}	
	
	public override void DoDamage(ref string hitName)
	{
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;
		
		base.DoDamage(ref hitName);
		


		// While attacking, a hit stops every coroutine and restarts DoAttack, so its random delays
		// begin again; otherwise Init resumes the gait 0.25 s later.
		if(bEnd)
		{
			StopAllCoroutines();
			StartCoroutine("DoAttack");
			return;
		}
		else
		{
			Invoke("Init", 0.25f);
		}
	}
	
	protected virtual void Init()
	{		
		if(bDeath) return; 
		switch (CurAnim) 
		{
			case (int)CZombieManager.EZombieAnimationState.Run: DoRun(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Walk: DoWalk(); 	break;
			case (int)CZombieManager.EZombieAnimationState.Wait: DoWait(); 	break;
		}
	}
	
	protected override Quaternion RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero) return Quaternion.identity;
		Quaternion rot = MyTransform.rotation;
		Quaternion to = Quaternion.LookRotation(dir);
		
		
		rot = Quaternion.Slerp(rot, to, 5f * Time.deltaTime);
		Vector3 temp = rot.eulerAngles;
		rot = Quaternion.Euler(temp);
		MyTransform.rotation = rot;
		
		return Quaternion.identity;
	}
	
	protected bool StandUpOnce  = false;
	/// <summary>
	/// Stays 0 until a root point lies below the zombie, so it doesn't sink before then. Once set
	/// to 60, nothing here resets it.
	/// </summary>
	float Gravity = 0; 
	public override void Checked()
	{		
		if(bEnd) return;
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		Rootdata.dist = XZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		
		
		// Height counts in the distance only when the point is below; on level or rising ground
		// only XZ counts.
		if (Rootdata.vec.y < MyTransform.position.y) // 좀비가 현재 위치보다 높다 
			Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position);
		else 
			Rootdata.dist = XZSqrMagnitude(Rootdata.vec, MyTransform.position);
		
		Rootdata.dir = Rootdata.vec - MyTransform.position;
		
		if (Rootdata.vec.y < MyTransform.position.y) // 좀비가 현재 위치보다 높다 
		{
			Gravity = 60;
		}
		else
		{
			Rootdata.dir.y = 0;
			RotateTowards(Rootdata.dir);
		}
		
		
		if(MyTransform.position.y > Rootdata.vec.y)
		{		
			// Falls Gravity*deltaTime per frame, for example 60 × 0.02 = 1.2 units.
			MyTransform.position -= new Vector3(0, Gravity * Time.deltaTime, 0);
			
			// Once it is below the point's height: past index 0 it plays Standup, has Init start
			// Walk 0.9 s later and returns without snapping y; at index 0 it snaps to the point's
			// height instead.
			if(MyTransform.position.y < Rootdata.vec.y)
			{			
				if(Rootdata.currentIndex > 0 && !bDeath) // 죽은 상태에서는 무시하도록 
				{
					Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Standup);
					StandUpOnce = true;
					
					Invoke("Init", 0.9f);
					
					CurAnim = (int)CZombieManager.EZombieAnimationState.Walk;
					
					return;
				}
				
				MyTransform.position = new Vector3(transform.position.x, Rootdata.vec.y, transform.position.z);
			}
		}
		else
		{
			if(bDeath) return;
			
			// Squared 5 is about 2.24 units; after the last point it switches to Land and enables
			// NavAgent.
			if(Rootdata.dist < 5)
			{			
				// Here the index advances before the last-point test, the reverse of
				// NoneHightChecked.
				Rootdata.currentIndex ++ ;
				if(MoveRootMax == Rootdata.currentIndex)
				{			
					NavAgent.enabled = true;
					HightState = CZombieRespawn.EZombieStartingPoint.Land;
				}
			}
		}
		
	}
	
	protected virtual void NoneHightChecked()
	{
		if(bEnd) return;
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		Rootdata.dist = XZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		
		
		
		Rootdata.dir = Rootdata.vec - MyTransform.position;
		Rootdata.dir.y = 0;
		RotateTowards(Rootdata.dir);
		
					
		// A squared XZ distance under 1 means within 1 unit.
		if(Rootdata.dist < 1)
		{			
			if(MoveRootMax == Rootdata.currentIndex)
			{			
				// end
				Vector3 tPos = ObjData.target.transform.position;
				tPos.y = 0;
				transform.LookAt(tPos);
				
				// Attack is set at once, before DoAttack's own random delays.
				Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
				 
				StartCoroutine("DoAttack");
				
				Anim.applyRootMotion = false;
				bEnd = true;
			}
			
			Rootdata.currentIndex ++;
		}
		
	}
	
	/// <summary>
	/// Waits up to 0.25 s, goes to Wait, waits 0 to 2 s, attacks, waits 0 to 2 s, returns to Wait,
	/// then restarts itself. The random waits keep zombies that arrive together out of step.
	/// </summary>
	public override System.Collections.IEnumerator DoAttack ()
	{		
		yield return new WaitForSeconds(Random.Range(0, 0.25f));
		
		DoWait();
		
		yield return new WaitForSeconds(Random.Range(0f, 2f));
		
		
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
		
		yield return new WaitForSeconds(Random.Range(0f, 2f));
		
		DoWait();
		
		StartCoroutine("DoAttack");
	}
	
	
	public override void FixedUpdate ()
	{		
		DotProc();
		
		switch (HightState) 
		{
		case CZombieRespawn.EZombieStartingPoint.Hight: 	Checked(); 				break;
		case CZombieRespawn.EZombieStartingPoint.Climb: 	NoneHightChecked(); 	break;
		case CZombieRespawn.EZombieStartingPoint.Land: 		NoneHightChecked(); 	break;
		
		}
	}
	
}
