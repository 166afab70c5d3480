/*
 * Common zombie behaviour. Awake caches the scene managers and attaches a health bar, and Set
 * picks the start animation and spawn route. Each fixed step, DotProc updates the off-screen
 * direction indicator and Checked walks the route until the final point, where the zombie faces
 * the player and attacks. Damage lowers Health in SetHealth, which leads to DoDeath or
 * DoGreatDeath. Both set bDeath, move the whole hierarchy to the ZombieDeath layer and deactivate
 * the object two seconds later. The attack animation event OnEventAttackEnd applies Power to the
 * player.
 */
using UnityEngine;
using System.Collections;

public class CZombieBase : MonoBehaviour {

	#region <Struct>
	/// <summary>
	/// Spawn motions given to Set (CZombieManager.DoReSpawn) and the dog's Animator "State", in the
	/// numbers of CZombieManager.EZombieAnimationState.
	/// </summary>
	public enum EZombieAnimation
	{
		WALK = CDefineManager.ZombieWalk,
		ATTACK = CDefineManager.ZombieAttack,
		DEATH = CDefineManager.ZombieDeath,
		CLIMB_BOTTOM = CDefineManager.ZombieStandUp,
		CLIMB_TOP = CDefineManager.ZombieClimb,
	}

	/// <summary>
	/// Awake fills target with the player target point and Cam with the player camera that DotProc
	/// measures against.
	/// </summary>
	public struct SObjBaseData
	{
		public GameObject rootBase;
		public GameObject target;
		public Transform localRoot;
		public Transform player;
		public Camera Cam;
	}
	
	/// <summary>
	/// Results of DotProc: from is the flattened unit vector from zombie to camera, dot compares
	/// the camera's forward with it, and rotationOffset is the cross product's y times -90.
	/// </summary>
	public struct STargetDirectionel
	{
		public Vector3 from;
		public Vector3 targetPosition;
		public float dot;
		public float correctPos;
		public float rotationOffset;
	}
	
	/// <summary>
	/// Route state for Checked: currentIndex is the next child of MoveRootBase, and dist is the
	/// squared XZ distance to it.
	/// </summary>
	public struct SRootData
	{
		public int currentIndex;
		public float dist ;
		public Vector3 vec;
		public Vector3 dir;
		public Vector3 next;
	}
	#endregion
	
	#region <UIOBJ>
	public GameObject UINavi;
	#endregion
	
	#region <Component>
	protected NavMeshAgent NavAgent;
	protected Camera UI2DCameraBase;
	protected CZombieManager ZombieMgr;
	protected CGameManagerBase CMgr;
	protected CResources CRes;
	protected CZombieHealth CHealth;
	#endregion
	
	#region <SStruct>
	protected STargetDirectionel TargetDir;
	protected SObjBaseData ObjData;
	protected SRootData Rootdata;
	#endregion
	
	#region <BaseData>
	/// <summary>
	/// Set once the zombie reaches its attack position; Checked returns early from then on.
	/// </summary>
	protected bool bEnd;
	/// <summary>
	/// Set by both death methods; FixedUpdate and DotProc stop once it is true.
	/// </summary>
	protected bool bDeath;
	
	protected Transform MoveRootBase;
	
	protected Animator Anim;
	
	protected Transform MyTransform;
	
	protected int SpawnIndex;
	protected int MoveRootMax;
	
	protected int StartAnim;
	protected int AfterAnim;
	protected int CurAnim;
	
	
	protected CZombieRespawn.EZombieStartingPoint HightState;
	protected static int TargetPointCount = 0;
	#endregion
	
	#region <Status>
	protected int ClassType;
	protected float Power;
	public float Health;
	public float HealthMax;
	public float NotDeath;
	protected int Motion;
	protected int WalkMostionType;
	public int Type; 
	protected static int ZombieAttackType = 0;
	#endregion
	
	#region <Damage>
	float DamageAdd;
	
	protected float CurDamage;
	
	protected float DamageType;
	#endregion
	

	#region <OverrideMethod>
	/// <summary>
	/// Hides the direction indicator whenever the zombie is disabled, including the deactivation
	/// that follows death.
	/// </summary>
	void OnDisable () 
	{
		UINavi.SetActive(false);
	}
	
	/// <summary>
	/// HealthMax copies the starting health, so SetHealth's percentage is measured against it.
	/// </summary>
	public void SetInfo(int classType,float power,float health,int motion,int notDeath)
	{
		ClassType 		= classType;
		Power			= power;
		Health 			= health;
		HealthMax		= Health;
		NotDeath 		= notDeath;
		Motion			= motion;		
	}
	
	/// <summary>
	/// HealthAttachMake runs last because it needs the CRes and MyTransform assigned above. A
	/// "World" object with these components and a ready CRootRespawnManager.Instance are required.
	/// </summary>
	protected virtual void Awake()
	{
		MyTransform = transform;
		Anim = transform.GetComponent<Animator>();
		
		
		CRes = GameObject.Find("World").GetComponent<CResources>();
		CMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
		ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
		
		Transform GetTarget = CRootRespawnManager.Instance.GetPlayerTargetPoint();
		ObjData.target = GetTarget.gameObject;
		ObjData.Cam = CMgr.AttachBase.PlayerCamera.GetComponent<Camera>();
		
		HealthAttachMake();
	}
	
	protected virtual void Start () {
		
		UI2DCameraBase = GameObject.Find("Inui").transform.FindChild("tk2dCamera").GetComponent<Camera>();
	}

	/// <summary>
	/// Walks the whole hierarchy depth-first and sets each object to the same named layer.
	/// </summary>
	protected void ChangeLayersRecursively(Transform trans, string name)
	{
		trans.gameObject.layer = LayerMask.NameToLayer(name);
		foreach (Transform child in trans)
		{
			ChangeLayersRecursively(child, name);
		}
	}
	
	void Disalbe()
	{
		MyTransform.gameObject.SetActive(false);
	}
	#endregion
	
	#region <Maker>
	
	
	/// <summary>
	/// Turns only around the vertical axis. The returned value is always identity.
	/// </summary>
	protected virtual Quaternion RotateTowards(Vector3 dir)
    {
        if(dir == Vector3.zero) 
		{
			return Quaternion.identity;
		}
		
        Quaternion from = MyTransform.rotation;
        Quaternion to = Quaternion.LookRotation(dir);
	
	
        // Eases 5 × deltaTime of the remaining turn per step.
        from = Quaternion.Slerp(from, to,5.0f*Time.deltaTime);
        
		// Zeroing pitch and roll keeps the zombie upright whatever the slerp produced.
		Vector3 toEulerAngle = from.eulerAngles;
        toEulerAngle.z = 0;
        toEulerAngle.x = 0;
        
		from = Quaternion.Euler(toEulerAngle);
        
		MyTransform.rotation = from;
		
		return Quaternion.identity;
    }

	/// <summary>
	/// Returns the position of route child nextIndex. Past the end it returns child MoveRootMax-1,
	/// so with 4 children an index of 4 gives child 3. With no route or no children it returns
	/// Vector3.zero.
	/// </summary>
	protected virtual Vector3 GetLocalRoot(ref int nextIndex)
	{
		if(MoveRootBase == null ){	return Vector3.zero; }
		
		if(MoveRootBase.childCount > 0)
		{
			if(MoveRootBase.childCount <= nextIndex)
			{
				return MoveRootBase.GetChild(MoveRootMax-1).position;
			}
			return MoveRootBase.GetChild(nextIndex).position;
		}
		
		return Vector3.zero;
	}

	/// <summary>
	/// Squared horizontal distance without a square root, so thresholds are compared as squares.
	/// </summary>
	protected float XZSqrMagnitude(Vector3 a, Vector3 b)
	{
		float _x = b.x - a.x;
		float _z = b.z - a.z;
		
		return _x*_x + _z*_z;
	}
	
	
	protected float XYZSqrMagnitude(Vector3 a, Vector3 b)
	{
		float _x = b.x - a.x;
		float _y = b.y - a.y;
		float _z = b.z - a.z;
		
		return _x*_x + _y*_y + _z*_z;
	}
	#endregion
	
	#region <GameControlMethod>
	/// <summary>
	/// Because from points from the zombie to the camera, dot is near -1 when the camera faces the
	/// zombie and near +1 when the zombie is behind. The camera's forward is not flattened, so
	/// camera pitch also changes dot.
	/// </summary>
	protected virtual void DotProc()
	{
		if( bDeath )
		{
			return;
		}

		TargetDir.from = ObjData.Cam.transform.position - MyTransform.position;
		TargetDir.from.y = 0;
		TargetDir.from.Normalize();

		TargetDir.targetPosition = ObjData.Cam.transform.forward;

		TargetDir.dot = Vector3.Dot(TargetDir.targetPosition, TargetDir.from);
		TargetDir.correctPos = TargetDir.dot;
		// The sign of the cross product's y tells which side the zombie is on, and the offset
		// reaches 90 degrees when a level forward is perpendicular.
		TargetDir.rotationOffset = Vector3.Cross(TargetDir.targetPosition, TargetDir.from).y * -90.0f;
		
		TartgetView(ref TargetDir.dot);
	}
	
	/// <summary>
	/// Example: dot -0.9 or 0.9 hides the indicator, and -0.5 or 0.5 shows it rotated by
	/// -rotationOffset. A dot of exactly 0 matches neither branch and leaves it unchanged.
	/// </summary>
	void TartgetView(ref float dot)
	{
		if (dot < 0)
		{
			if (dot < -0.8f) 
			{
				UINavi.transform.localEulerAngles = new Vector3(0,0,-TargetDir.rotationOffset);
				if( UINavi.activeSelf == true )
				{
					UINavi.SetActive(false);
				}
			}
			else
			{
				UINavi.transform.localEulerAngles = new Vector3(0,0,-TargetDir.rotationOffset);
				if( UINavi.activeSelf == false )
				{
					UINavi.SetActive(true);
				}
			}
		}
		else
		if(dot > 0)	
		{
			if (dot > 0.8f) 
			{
				UINavi.transform.localEulerAngles = new Vector3(0,0,-TargetDir.rotationOffset);
				if( UINavi.activeSelf )
				{
					UINavi.SetActive(false);
				}
			}
			else
			{
				UINavi.transform.localEulerAngles = new Vector3(0,0,-TargetDir.rotationOffset);
				if( UINavi.activeSelf == false )
				{
					UINavi.SetActive(true);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Trace with 3 route points: indices 0, 1 and 2 are reached within 1 unit (squared distance
	/// 1). Index 3 then makes GetLocalRoot return the last point again, which is already in reach,
	/// so the next step matches MoveRootMax and starts the attack.
	/// </summary>
	public virtual void Checked()
	{
		if( bEnd )
		{
			return;
		}
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		Rootdata.dist = XZSqrMagnitude (Rootdata.vec, MyTransform.position);
		Rootdata.dir = Rootdata.vec - MyTransform.position;
		Rootdata.dir.y = 0;
		RotateTowards(Rootdata.dir);
		
		if (Rootdata.dist < 1.0f)
		{
			if (MoveRootMax == Rootdata.currentIndex)
			{
				Vector3 targetVec = ObjData.target.transform.position;
				targetVec.y = 0;
				transform.LookAt(targetVec);
				DoWait();
				StartCoroutine("DoAttack");
				Anim.applyRootMotion = false;
				bEnd = true;
			}
			// Still increments on the arrival step, but bEnd makes later calls return before the
			// index is used.
			Rootdata.currentIndex++;
		}
	}
	
	/// <summary>
	/// Parents the health UI under the zombie and anchors it to the HeadColl child.
	/// </summary>
	void HealthAttachMake()
	{	
		GameObject GetUI = CRes.GetZombieHealth();
		
		GetUI.transform.parent = MyTransform;
		CHealth = GetUI.GetComponent<CZombieHealth>();
		CHealth.SetAttach (MyTransform, CGameManagerBase.Search(MyTransform,"HeadColl"));	
		
		GetUI =null;
	}
	
	/// <summary>
	/// Example: HealthMax 200 and Health 200 with damage 50 gives Health 150 and a bar of 75.
	/// Health at or below zero adds a quest count, and one particular gun id selects DoGreatDeath.
	/// </summary>
	public virtual void SetHealth(ref float damage)
	{
		Health -= damage;
		
		float hp = (Health / HealthMax);
		
		float h = hp * 100.0f; 
		
		CHealth.SetHealth(h);
		
		
		if( Health <= 0 )
		{
			LobbyMissionManager.SetQuestCounting(350006,0);
			if( 101000 == CMgr.GunData().Id )
				DoGreatDeath();
			else
				DoDeath();
		}
		
	}

	/// <summary>
	/// CAIPathNode and its subclass replace this with state dispatch.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if( bDeath )
		{
			return;
		}

		DotProc();	

		Checked();
	}
	
	public virtual void DoWalk()
	{
		if( 0 >= Health )
		{
			return;
		}
		
		CurAnim = (int)CZombieManager.EZombieAnimationState.Walk; 
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Walk);
		
		// Class type 2 always uses blend 2, and other classes get 0 or 1 because Random.Range
		// excludes its int maximum.
		if( ClassType == 2 )
		{
			Anim.SetFloat ("Walk", 2); 	
		}
		else
		{
			switch (Random.Range(0,2)) {
			case 0: Anim.SetFloat("Walk", 0); break;
			case 1: Anim.SetFloat("Walk", 1); break;
			}
		}
		
	}
	
	public virtual void DoRun()
	{
		if( 0>= Health )
		{
			return;
		}	
		
		CurAnim = (int)CZombieManager.EZombieAnimationState.Run; 
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Run);
		switch (Random.Range(0,2)) {
		case 0: Anim.SetFloat("Run", 0); break;
		case 1: Anim.SetFloat("Run", 1); break;
		}
	}
	
	public virtual void DoWait()
	{
		if(0>= Health )
		{
			return;
		}
		
		CurAnim = (int)CZombieManager.EZombieAnimationState.Wait; 
		Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Wait);
	}

	/// <summary>
	/// Only the DoAttack coroutine is stopped here. Disalbe runs 2 s later and deactivates the
	/// object.
	/// </summary>
	public virtual void DoDeath()
	{
		bDeath = true;
		Anim.speed = 1.2f;
		StopCoroutine("DoAttack");
		CurAnim = (int)CZombieManager.EZombieAnimationState.Death;
		
		UINavi.SetActive(false);
		ChangeLayersRecursively(MyTransform,"ZombieDeath");
		Anim.applyRootMotion = false;
		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Death);
	
		switch (Random.Range(0,2)) {
		case 0: Anim.SetFloat("Death", 0); break;
		case 1: Anim.SetFloat("Death", 1); break;
		}

		Invoke("Disalbe",2.0f);
	}
	
	/// <summary>
	/// Unlike DoDeath, this stops every coroutine, plays faster and uses the Boss_Death state with
	/// no blend choice.
	/// </summary>
	public virtual void DoGreatDeath()
	{
		bDeath = true;
		Anim.speed = 1.5f;
		StopAllCoroutines();
		CurAnim = (int)CZombieManager.EZombieAnimationState.Death; 
		UINavi.SetActive(false);
		ChangeLayersRecursively(MyTransform,"ZombieDeath");
		Anim.applyRootMotion = false;
		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Boss_Death);
		Invoke("Disalbe",2.0f);
	}
	
	/// <summary>
	/// Head and body map to 0, left limbs to 2 and right limbs to 1, and an unknown name keeps the
	/// previous DamageType. Health is not changed here.
	/// </summary>
	public virtual void DoDamage(ref string hitName)
	{		
		if( 0 >= Health)
		{
			DoDeath();
			return;
		}
		
		float value = 0;
		switch( hitName )
		{
		case "HeadColl" : DamageType = 0; break;
		case "BodyColl" : DamageType = 0; break;
		case "LCalfColl": DamageType = 2; break;
		case "LThighColl": DamageType = 2; break;
		case "LForearmColl": DamageType = 2; break;
		case "LArmColl": DamageType = 2; break;
		case "RCalfColl": DamageType = 1; break;
		case "RThighColl": DamageType = 1; break;
		case "RForearmColl": DamageType = 1; break;
		case "RArmColl": DamageType = 1; break;
		}

		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Damage);
	}
	
	
	/// <summary>
	/// Eases CurDamage toward per by 10 × deltaTime per call; at 0.02 s, 0 moves toward 1 as 0.2,
	/// then 0.36.
	/// </summary>
	public 	void IDamageAnim(float per)
	{
		CurDamage = Mathf.Lerp(CurDamage, per, Time.deltaTime * 10.0f );
		Anim.SetFloat("Damage", CurDamage);
	}

	public virtual void OnEventDamage()
	{
	
	}
	
	public virtual void DoClimb()
	{
		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Climb);
	}
	
	public virtual void DoStandUp()
	{
		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Standup);
	}
	
	
	/// <summary>
	/// The attack state starts half a second after the coroutine begins.
	/// </summary>
	public virtual IEnumerator DoAttack()
	{
		yield return new WaitForSeconds(0.5f);
		Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Attack);
		switch (Random.Range(0,2)) {
		case 0: Anim.SetFloat("Attack", 0); break;
		case 1: Anim.SetFloat("Attack", 1); break;
		}
	}
	
	/// <summary>
	/// Checks in order: a finished game does nothing, a dead zombie dies, a dead player makes it
	/// wait, and otherwise the player takes Power damage.
	/// </summary>
	protected virtual void OnEventAttackEnd()
	{
		// 이벤트 종료후 공격 혹은 대기 상태중 하나
		if( CDefineManager.InGameEnd == CMgr.GamePlay  )
		{
			return;
		}
		
		// Attack 모션 끝나고 나서 충돌 검사.
		if ( 0 >= Health  )
		{
			DoDeath();
			return;
		}
		
		if( CMgr.bPlayerDeath )
		{
			Anim.SetInteger("State",(int)CZombieManager.EZombieAnimationState.Wait);
			return;
		}
		
		// 공격속성으로 플레이어에게 충돌검사 하는 법.
		CMgr.GetPlayerDamage().Damage();
		CMgr.GetPlayerHealth().DoDamage(Power);	
	}
	
	protected virtual void OnEventAngerEnd()
	{
	}
	
	
	/// <summary>
	/// Sets State through the Do method and also jumps the Animator straight to the matching
	/// base-layer state. Values other than these four do nothing.
	/// </summary>
	protected virtual void StartAnimation(ref int startAnimType)
	{
		switch (startAnimType) {
		case (int)CZombieManager.EZombieAnimationState.Run:
			{
				DoRun();
				Anim.Play ("Base Layer.Run_3");
			} break;
		case (int)CZombieManager.EZombieAnimationState.Walk:
			{
				DoWalk();
				Anim.Play ("Base Layer.Walk_2");
			} break;
		case (int)CZombieManager.EZombieAnimationState.Climb:
			{
				DoClimb();
				Anim.Play ("Base Layer.Climb_10");
			} break;
		case (int)CZombieManager.EZombieAnimationState.Standup:
			{
				DoStandUp();
				Anim.Play ("Base Layer.StandUp_9");
			} break;
		}
	}
	#endregion
	
	#region <Action>
	/// <summary>
	/// Hight starts walking. Climb and StandUp play their entry motion and keep Motion from SetInfo
	/// for afterwards, so SetInfo must run first. Any other value uses Motion for both.
	/// </summary>
	public virtual void Set(int motion, int spawnIdx,CZombieRespawn.EZombieStartingPoint hight)
	{
		if( hight == CZombieRespawn.EZombieStartingPoint.Hight)
		{
			CurAnim = (int)CZombieManager.EZombieAnimationState.Walk;
			StartAnim = (int)CZombieManager.EZombieAnimationState.Walk;
		}
		else
		if( hight == CZombieRespawn.EZombieStartingPoint.Climb)
		{
			CurAnim = Motion;
			StartAnim = (int)CZombieManager.EZombieAnimationState.Climb;
		}
		else
		if(	hight == CZombieRespawn.EZombieStartingPoint.StandUp)
		{
			CurAnim = Motion;
			StartAnim = (int)CZombieManager.EZombieAnimationState.Standup;
		}
		else
		{
			CurAnim = Motion;
			StartAnim = Motion;
		}
		
		
		// Random.Range(0,4) yields 0 to 3.
		WalkMostionType = Random.Range(0,4);
		HightState = hight;
		SpawnIndex = spawnIdx;
		// The route and its point count come from the respawn manager for this spawn index;
		// Checked and GetLocalRoot read both.
		MoveRootBase = CRootRespawnManager.Instance.GetRootBuffer(spawnIdx);
		MoveRootMax = CRootRespawnManager.Instance.GetRootBufferCount(spawnIdx);
	}
	#endregion
}
