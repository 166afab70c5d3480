/*
 * A zombie that gets back up after dying. DoDeath plays death, and five seconds after the
 * death-end animation event it is told to stand up. On the anger-end event it gets full health and
 * its living layer back, then resumes walking or attacking. Start places it at the first child of
 * a root attached to the world base and sets it walking. FixedUpdate turns it toward the player
 * and, while in Walk_2, drives a NavMeshAgent toward the player at speed 5. Within squared XZ
 * distance 500 it disables the agent, sets bEnd and starts the self-restarting DoAttack loop.
 */
using UnityEngine;
using System.Collections;

public class CZombieType_NoDeath : CZombieBase 
{
	
	Transform RootBase;
	Transform TrRespawnBase;	
	Transform TrRootBuffer; 
	Transform TrPlayerBase;

	protected Transform Target;
	protected NavMeshAgent NavMesh;
	
	public CZombieType_NoDeath() : base() { }
	protected override void Start ()
	{
		base.Start();
		
		NavMesh = GetComponent<NavMeshAgent>();		
		Target = CMgr.AttachBase.player.transform; // 타겟팅 포커스 체크		
		
		RootBase = CRes.GetNoDeathRootBase().transform;
		RootBase.parent = CMgr.AttachBase.WorldBase.transform; // 절대 경로 
		RootBase.localPosition = Vector3.zero;
		RootBase.name = "NoDeathZombieRoot";
		// Needs the root to have at least one child, which serves as the spawn point.
		TrRespawnBase = RootBase.GetChild(0);
		
		MyTransform.position = TrRespawnBase.position; // 스폰 위치로~	
					
		CurAnim = (int)CZombieManager.EZombieAnimationState.Walk;
		HightState = CZombieRespawn.EZombieStartingPoint.Land;
		
		
		transform.FindChild("zombiehadows").localScale = new Vector3(3, 3, 0);
		transform.FindChild("zombiehadows").localPosition = new Vector3(0, 0, 0);
		
		
		CHealth.YPosOffset = 3;
		DoWalk();
	}
	public override void DoWalk ()
	{
		CurAnim = (int)CZombieManager.EZombieAnimationState.Walk;
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Walk);
		
	}
	public override void DoWait()
	{		
		CurAnim = (int)CZombieManager.EZombieAnimationState.Wait;
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Wait);
	}
	
	public override void DoDeath()
	{
		transform.FindChild("Vayne_recall").gameObject.SetActive(false);
		
		NavMesh.speed = 0;
		// Ends the DoAttack loop, which would otherwise restart itself forever.
		StopAllCoroutines();
		
		bDeath = true;		
		
		// LifeInit later swaps the layer back to ZombieLife on revival.
		ChangeLayersRecursively(MyTransform, "ZombieDeath");
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Death);
		CurAnim = (int)CZombieManager.EZombieAnimationState.Death;

	}
	protected virtual void OnEventAttackEnd()
	{
		
		if(CMgr.GamePlay == CDefineManager.InGameEnd)
		{			
			return;
		}
		
		// When the player is already dead it only goes back to Wait and deals no damage.
		if(CMgr.bPlayerDeath) Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Wait);
		else
		{
			CMgr.GetPlayerDamage().Damage();	
			CMgr.GetPlayerHealth().DoDamage(Power);
			
			Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Wait);	
			// Restarted, not added: DoAttack restarts itself, so one loop runs.
			StopCoroutine("DoAttack");
			StartCoroutine("DoAttack");	
		}
	}
	
	void LifeInit()
	{		
		ChangeLayersRecursively(MyTransform, "ZombieLife");
		
		bDeath = false;
		
		Health = HealthMax;
		CHealth.Init();
	}
	
	// 애니메이션 재생 중 이벤트 발생 - 애니메이터에서 설정해줌 
	protected void OnEventDeathEnd()
	{		
		Invoke("DoStandUp", 5);
	}
	
	void DoStandUp()
	{		
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Standup);
	}
	
	// 애니메이션 재생 중 이벤트 발생 - 애니메이터에서 설정해줌 
	protected void OnEventAngerEnd()
	{	
		transform.FindChild("Vayne_recall").gameObject.SetActive(true);
		LifeInit();
		
		// bEnd means it had already reached attack range, so it resumes attacking in place rather
		// than walking.
		if(bEnd)
		{		
			StopCoroutine("DoAttack");
			StartCoroutine("DoAttack");
		}
		else
		{
			DoWalk();
		}
	}
	
	public override void DoDamage(ref string hitName)
	{
		if(bDeath) return;
		
		// The agent stays stopped through the hit. FixedUpdate gives it speed 5 again only once
		// the animator is back in Walk_2.
		NavMesh.speed = 0;
		Anim.Play("Base Layer.Damage_5");	
		 
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Damage);		
		
	
		
		// In attack mode the hit restarts DoAttack from its first 2 s wait instead of scheduling
		// Init.
		if(bEnd)
		{
			StopCoroutine("DoAttack");
			StartCoroutine("DoAttack");
			return;
		}
		else
		{
			Invoke("Init", 0.3f);
		}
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

	protected override Vector3 GetLocalRoot (ref int nextIndex)
	{
		if(MoveRootBase.childCount > 0)
		{
			if(MoveRootBase.childCount <= nextIndex)
			{
				// Indexes at or past the child count clamp to child MoveRootMax-1; with no
				// children it returns the world origin.
				return MoveRootBase.GetChild(MoveRootMax-1).position;
			}
			else
			{
				return MoveRootBase.GetChild(nextIndex).position;
			}
		}
		return Vector3.zero;
		
	}
	
	
	public override void FixedUpdate ()
	{		
	
		// The turn happens before the bEnd/bDeath check, so it keeps facing the player while
		// attacking or dead.
		Vector3 tPos = Target.position - MyTransform.position;
		tPos.y = 0;
		RotateTowards(tPos);
		
		if(bEnd || bDeath) return;
			
		// 500 is a squared distance, about 22.4 units on the XZ plane.
		float dist = XZSqrMagnitude(Target.position, MyTransform.position);		
		
		if(dist <= 500)
		{			
			NavMesh.enabled = false;
			
			HightState = CZombieRespawn.EZombieStartingPoint.None;
			
			Vector3 tPos2 = ObjData.target.transform.position;
			tPos2.y = 0;
			transform.LookAt(tPos2);
			
			StartCoroutine("DoAttack");
			// Root motion is turned on here when the attack starts.
			Anim.applyRootMotion = true;
			bEnd = true;
			return;
		}		
		
		
		
		// Death_6 and Damage_5 hold the agent at speed 0; only the Walk_2 branch restores speed.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Death_6"))
		{			
			NavMesh.speed = 0;
			return; 
		}
		
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5"))
		{
			NavMesh.speed = 0;
			
			return;
		}
		
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Walk_2") && !bDeath)
		{
			NavMesh.speed = 5;
			NavMesh.destination = Target.position;
		}
		
		

		
	}	
	
	/// <summary>
	/// Each pass waits 2 s, attacks for 2 s, returns to Wait and starts a new copy of itself, so a
	/// cycle lasts about 4 s and ends only through StopCoroutine or StopAllCoroutines.
	/// </summary>
	public override System.Collections.IEnumerator DoAttack ()
	{
		DoWait();
		
		yield return new WaitForSeconds(2);
		
		
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
		
		yield return new WaitForSeconds(2);
		
		DoWait();
		
		StartCoroutine("DoAttack");
	}
	
	protected IEnumerator PointWalk()
	{
		yield return null;
	}
}
