/*
 * Dog zombie behaviour: a CZombieType_Normal variant with its own animator that reaches the player
 * by one of three approaches, chosen by HightState. Hight moves it along root points by hand, and
 * Climb waits for the walk animation. Both then hand over to Land, where a NavMeshAgent chases an
 * assigned target point until the dog is close enough to attack. FixedUpdate dispatches on
 * HightState each physics tick and stops once bEnd is set.
 */
using UnityEngine;

public class CZombieDog : CZombieType_Normal
{

    #region Member variable.
    protected Transform Target;
    protected NavMeshAgent NavMesh;
    /// <summary>
    /// Static, so it is shared by every dog and successive dogs take successive children of the
    /// target point.
    /// </summary>
    private static int TargetPointCount = 0;
    #endregion

    protected override void Awake()
    {
        base.Awake();
        Anim.runtimeAnimatorController = Resources.Load("ZombieAnim/Dog") as RuntimeAnimatorController;
    }

    protected override void Start()
    {
        Anim.enabled = true;

        base.Start();

        NavMesh = GetComponent<NavMeshAgent>();

        // The agent is off for Hight and Climb because those phases move the dog directly. Land
        // uses the agent from the start, with root motion off.
        switch (HightState)
        {
            case CZombieRespawn.EZombieStartingPoint.Hight:

                TargetWalkLocation();
                NavMesh.enabled = false;
                break;

            case CZombieRespawn.EZombieStartingPoint.Climb:

                TargetWalkLocation();
                NavMesh.enabled = false;
                break;

            case CZombieRespawn.EZombieStartingPoint.Land:

                Anim.applyRootMotion = false;
                TargetWalkLocation();
                NavMesh.enabled = true;
                break;
        }

    }


    public override void Set(int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
    {
        base.Set(motion, spawnIdx, hight);

        Vector3 Pos = ObjData.target.transform.position;
        Pos.y = 0;
        transform.LookAt(Pos);
    }

    public override void DoDeath()
    {
        bDeath = true;

        // Stopping by name matches the string form Land uses to start DoAttack.
        StopCoroutine("DoAttack");
        CurAnim = (int)EZombieAnimation.DEATH;
        UINavi.SetActive(false);

        ChangeLayersRecursively(MyTransform, "ZombieDeath");

        Anim.applyRootMotion = false;

        Anim.SetInteger("State", (int)EZombieAnimation.DEATH);


        // Random.Range with int bounds excludes the upper bound, so death blend 0 or 1 is picked
        // with equal chance.
        switch (Random.Range(0, 2))
        {
            case 0:
                Anim.SetFloat("Death", 0);
                break;

            case 1:
                Anim.SetFloat("Death", 1f);
                break;
        }

        Invoke("Disalbe", 2f);
    }

    protected void Land()
    {
        if (bDeath)
        {
            NavMesh.speed = 0;
            return;
        }

        // Re-targets the agent every tick. Once the distance value is at most 200, the dog stops
        // the agent, faces the player target, starts attacking and sets bEnd, which ends
        // FixedUpdate's dispatch.
        float dist = XZSqrMagnitude(Target.position, MyTransform.position);

        NavMesh.destination = Target.position;
        if (dist <= 200f)
        {
            NavMesh.enabled = false;
            HightState = CZombieRespawn.EZombieStartingPoint.None;
            Vector3 Pos = ObjData.target.transform.position;
            Pos.y = 0;
            transform.LookAt(Pos);
            Anim.SetInteger("State", (int)EZombieAnimation.ATTACK);
            StartCoroutine("DoAttack");
            Anim.applyRootMotion = false;
            bEnd = true;
        }
    }

    /// <summary>
    /// When Checked runs past the last root point, it sets Land and turns root motion on. This
    /// method then turns root motion back off in the same tick and starts the agent.
    /// </summary>
    protected void Hight()
    {
        Checked();

        if (HightState == CZombieRespawn.EZombieStartingPoint.Land)
        {
            Anim.applyRootMotion = false;
            NavMesh.enabled = true;
        }
    }

    protected void Climb()
    {
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Walk_2"))
        {
            NavMesh.enabled = true;
            HightState = CZombieRespawn.EZombieStartingPoint.Land;
            StartAnimation(ref CurAnim);

        }
    }

    /// <summary>
    /// With 3 children and the counter at 0, the first dog gets child 1, the next gets child 2,
    /// then child 0. A target base with no children makes the modulo throw a DivideByZeroException.
    /// </summary>
    protected void TargetWalkLocation()
    {
        Transform targetBase = CRootRespawnManager.Instance.GetPlayerTargetPoint();
        int count = targetBase.childCount;

        ObjData.target = targetBase.gameObject;

        ++TargetPointCount;
        TargetPointCount %= targetBase.childCount;
        Target = targetBase.GetChild(TargetPointCount);
    }

    public override void Checked()
    {
        if (bEnd)
            return;

        Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);
        Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position);
        // Moves at up to 50 units per second toward the current root point. A point counts as
        // reached once the distance value drops below 20, and the dog lands after the index passes
        // MoveRootMax.
        MyTransform.position = Vector3.MoveTowards(MyTransform.position, Rootdata.vec, Time.deltaTime * 50);

        if (Rootdata.dist < 20f)
        {
            if (MoveRootMax < Rootdata.currentIndex)
            {
                HightState = CZombieRespawn.EZombieStartingPoint.Land;
                Anim.applyRootMotion = true;
                return;
            }
            ++Rootdata.currentIndex;
        }
    }

    public override void FixedUpdate()
    {
        DotProc();

        if (bEnd)
            return;

        switch (HightState)
        {
            case CZombieRespawn.EZombieStartingPoint.Hight:
                Hight();
                break;
            case CZombieRespawn.EZombieStartingPoint.Climb:
                Climb();
                break;
            case CZombieRespawn.EZombieStartingPoint.Land:
                Land();
                break;
        }
    }
}
