/*
 * A Normal zombie with a different animator controller loaded in Awake and a NavMeshAgent chase at
 * the end of its path. Start picks a target child in round-robin and enables the agent only for a
 * Land start. FixedUpdate dispatches on HightState. Hight follows the root path in 3D and switches
 * to Land at the last point. Climb waits for Walk_2 before switching. Land steers the agent to the
 * target until within 10 units, then starts DoAttack and sets bEnd.
 */
using UnityEngine;

public class CZombieType_Special : CZombieType_Normal 
{

	Transform Target;
	
	NavMeshAgent NavMesh;
	
	/// <summary>
	/// Static, so each new zombie of this kind takes the next target child; starting from 0, the
	/// first zombie gets child 1, or child 0 when there is one child.
	/// </summary>
	static int TargetPointCount = 0;
	
	protected override void Awake()
	{
		base.Awake();
		
		Anim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("ZombieAnim/Humanoid2");
	}
	
	
	protected override void Start ()
	{	
		base.Start ();
		
		Anim.enabled = true;
		
		NavMesh = GetComponent<NavMeshAgent>();

		switch (HightState) 
		{
		case CZombieRespawn.EZombieStartingPoint.Hight: 	TargetWalkLocation(); NavMesh.enabled = false; 	break;
		case CZombieRespawn.EZombieStartingPoint.Climb: 	TargetWalkLocation(); NavMesh.enabled = false; 	break;
		case CZombieRespawn.EZombieStartingPoint.Land: 		TargetWalkLocation(); NavMesh.enabled = true; 	break;
		}

	}
	
	protected void Land()
	{		
		// A dead zombie stops its agent every frame but stays in Land.
		if(bDeath) 
		{
			NavMesh.speed = 0;
			return; 
		}
			
		float dist = XZSqrMagnitude(Target.position, MyTransform.position);        
		
		NavMesh.destination = Target.position;
		// A squared XZ distance of 100 means within 10 units.
		if(dist <= 100)
		{			
			NavMesh.enabled = false;
			
			HightState = CZombieRespawn.EZombieStartingPoint.None;
			
			Vector3 tPos = ObjData.target.transform.position;
			tPos.y = 0;
			transform.LookAt(tPos);
			DoWait();
			
			StartCoroutine("DoAttack");
			Anim.applyRootMotion = false;
			bEnd = true;
		}		
	}
	
	protected void Hight()
	{
		Checked();
		
		// Checked may have switched to Land during this frame, so the agent is enabled at once and
		// Land can set its destination on the next frame.
		if(HightState == CZombieRespawn.EZombieStartingPoint.Land) NavMesh.enabled = true;
	}
	
	protected void Climb()
	{
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Walk_2")) 
		{
			NavMesh.enabled = true;	
			HightState = CZombieRespawn.EZombieStartingPoint.Land;
		}
	}
	
	protected void TargetWalkLocation()
	{
		Transform playerTarget = CRootRespawnManager.Instance.GetPlayerTargetPoint();
		
		int max = playerTarget.childCount;
		TargetPointCount ++;
		
		TargetPointCount %= playerTarget.childCount;
		
		Target = playerTarget.GetChild(TargetPointCount);
	}
	
	public override void Checked ()
	{
		if(bEnd) return;


		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Damage_5")) return;	
		
		
		Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
		Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position); 
		Rootdata.dir = Rootdata.vec - MyTransform.position;		
		RotateTowards(Rootdata.dir);
		
		// Within squared 15, about 3.9 units, LookAt faces the target and overrides the
		// path-facing turn above.
		if(Rootdata.dist < 15)
		{
			Vector3 tPos = ObjData.target.transform.position;
			tPos.y = 0;
			transform.LookAt(tPos);
		}
			

		if(Rootdata.dist < 1)
		{			
			if(MoveRootMax == Rootdata.currentIndex)
			{			
				// end: the nav chase (Land) follows; bEnd is set on arrival there, so a hit during
				// the chase does not start the attack loop early.
				HightState = CZombieRespawn.EZombieStartingPoint.Land;
			}
			
			Rootdata.currentIndex ++;
		}
				
		// Moves toward the root point in 3D at up to 10 units/s.
		Vector3 target = MyTransform.position + Rootdata.dir;
		MyTransform.position = Vector3.MoveTowards(MyTransform.position, target, Time.deltaTime * 10f);
		
	}	
	
	public override void FixedUpdate()
	{
		DotProc();
		
		switch (HightState) 
		{
		case CZombieRespawn.EZombieStartingPoint.Hight: 	Hight(); 	break;
		case CZombieRespawn.EZombieStartingPoint.Climb: 	Climb(); 	break;
		case CZombieRespawn.EZombieStartingPoint.Land: 		Land(); 	break;
		
		}
	}
}
