/*
 * Drives a zombie through its spawn entry: Start picks a walk target from the children of the
 * player target point and turns the NavMeshAgent on or off for the starting state, and each fixed
 * step then dispatches on HightState. Hight follows the spawn route through Checked. Climb and
 * StandUp switch to Land once their animation or delay ends. Land steers the agent until the
 * zombie is close enough to attack, and from then on bEnd stops the dispatch.
 */
using UnityEngine;

public class CAIPathNode : CZombieType_Normal {

	
	protected Transform Target;
	
	/// <summary>
	/// Shared by every CAIPathNode instance, so successive zombies cycle through the children of
	/// the target point.
	/// </summary>
	static int TargetPointCount = 0;
	
	
	protected override void Start()
	{
		base.Start();
		NavAgent = GetComponent<NavMeshAgent>();
		
		// Hight keeps the agent off because Hight() moves along the route through Checked; a None
		// state picks no target at all.
		switch (HightState)
		{
		case CZombieRespawn.EZombieStartingPoint.Hight:
			{
			    TargetWalkLocation();
				NavAgent.enabled = false;
				break;
			}
		case CZombieRespawn.EZombieStartingPoint.Climb:
			{
			    TargetWalkLocation();
				NavAgent.enabled = true;
				break;
			}
		case CZombieRespawn.EZombieStartingPoint.StandUp:
			{
			    TargetWalkLocation();
				NavAgent.enabled = true;
				break;
			}
		case CZombieRespawn.EZombieStartingPoint.Land:
			{
			    TargetWalkLocation();
				NavAgent.enabled = true;
				break;
			}
		default:
			break;
		}
	}
	
	public override void Set(int motion, int spawnIdx,CZombieRespawn.EZombieStartingPoint hight)
	{
		base.Set(motion, spawnIdx,hight);
		StartAnimation(ref StartAnim);
		Vector3 targetVec = ObjData.target.transform.position;
		targetVec.y = 0;
		transform.LookAt(targetVec);
	}
	
	protected void Land()
	{	
		if ( bDeath )
		{
			NavAgent.speed = 0;
			return;
		}
		
		// 거리 매그 나투드 구하기.
		
		float dist = XZSqrMagnitude(Target.position,MyTransform.position);
		
		// dist is the squared XZ distance, so 20 means about 4.47 units; until then the agent
		// keeps re-aiming at Target each step.
		NavAgent.destination = Target.position;
		if( dist <= 20.0f)
		{
			// Turning the agent off and setting bEnd ends all state handling, though FixedUpdate
			// still runs DotProc.
			NavAgent.enabled = false;
			HightState = CZombieRespawn.EZombieStartingPoint.None;
			Vector3 targetVec = ObjData.target.transform.position;
			targetVec.y = 0;
			transform.LookAt(targetVec);
			Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
			StartCoroutine("DoAttack");
			Anim.applyRootMotion = false;
			bEnd = true;
		}
	}
	
	protected void Hight()
	{
		Checked();
		
		if( HightState == CZombieRespawn.EZombieStartingPoint.Land)
		{
			
		}
	}
	
	protected void Climb()
	{
		// 올라오는 좀비의 애니 메이션이 특정프레임보다 지나갔을때...
		
		if( Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Walk_2") )
		{
			// The climb ends once the base layer reaches Walk_2; CurAnim holds the Motion chosen
			// in Set, so StartAnimation replays that motion.
			NavAgent.enabled = true;
			HightState = CZombieRespawn.EZombieStartingPoint.Land;
			StartAnimation(ref CurAnim);
		}
	}
	
	protected void StandUp()
	{
		// This runs on every fixed step while in StandUp; StandUpEnd is queued once, and its call
		// 1.2 s later changes the state.
		if( !IsInvoking("StandUpEnd") )
			Invoke("StandUpEnd",1.2f);
	}
	
	/// <summary>
	/// Sets State directly instead of calling DoWalk, so CurAnim and the Walk blend value stay as
	/// they were.
	/// </summary>
	void StandUpEnd()
	{		
		NavAgent.enabled = true;
		HightState = CZombieRespawn.EZombieStartingPoint.Land;
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Walk);
	}
	
	/// <summary>
	/// Example with 3 children: the counter goes 0 → 1, 1 → 2, 2 → 0. A target with no children
	/// makes the modulo divide by zero.
	/// </summary>
	protected void TargetWalkLocation()
	{
		Transform GetTarget = CRootRespawnManager.Instance.GetPlayerTargetPoint();
		int iChildCount = GetTarget.childCount;
		
		ObjData.target = GetTarget.gameObject;
		
		TargetPointCount++;
		TargetPointCount = TargetPointCount % GetTarget.childCount;
		
		Target = GetTarget.GetChild(TargetPointCount);
	}
	
	
	public override void FixedUpdate()
	{
		// Running DotProc ahead of the bEnd check keeps the direction indicator updating while the
		// zombie attacks.
		DotProc();
		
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
		case CZombieRespawn.EZombieStartingPoint.StandUp:
			StandUp();
			break;
		case CZombieRespawn.EZombieStartingPoint.Land:
			Land();
			break;
		}
	}
}
