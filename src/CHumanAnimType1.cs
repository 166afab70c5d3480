/*
 * Moves a zombie from its spawn route to a point around the player. FixedUpdate dispatches on
 * HightState: in Hight it slides along the route waypoints through OnHight, and in Land it follows
 * the NavMeshAgent through OnLand. Climb and None do nothing there. Set chooses the starting
 * state, and the DoAnim coroutine moves to Land, re-enabling the agent, once a clip that ends in
 * Walk1 has played far enough.
 */
using UnityEngine;
using System.Collections;
 
public class CHumanAnimType1 : CAnimZombieBase
{
    /// <summary>
    /// Shared by every instance, so successive zombies take successive player child points in turn.
    /// </summary>
    private static int TargetPointCount = 0;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        TargetWalkLocation();
    }

    /// <summary>
    /// The player point needs at least one child, since the counter is taken modulo the child
    /// count. With 3 children, successive zombies get children 1, 2, 0, 1.
    /// </summary>
    protected override void TargetWalkLocation()
    {
        Transform player = CRootRespawnManager.Instance.GetPlayerTargetPoint();
        int count = player.childCount;
        ObjData.objectTarget = player;
        TargetPointCount++;
        TargetPointCount %= player.childCount;
        ObjData.walkTarget = player.GetChild(TargetPointCount);
        RotateTowards(ObjData.walkTarget.position);
    }

    /// <summary>
    /// Hight starts on the route with the agent off. Climb plays Climb1 and waits for DoAnim to
    /// enable the agent. Land walks with the agent at once.
    /// </summary>
    public override void Set(int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
    {
        base.Set(motion, spawnIdx, hight);
        if (HightState == CZombieRespawn.EZombieStartingPoint.Hight)
        {
            Anim.CrossFade(EZombieAnim.Walk1.ToString(), 0.25f);
            eZombieAnim = EZombieAnim.None;
            NavAgent.enabled = false;
        }
        else if (HightState == CZombieRespawn.EZombieStartingPoint.Climb)
        {
            StartCoroutine(DoAnim(EZombieAnim.Climb1.ToString(), EZombieAnim.Walk1.ToString(), 0.9f));
            eZombieAnim = EZombieAnim.Climb1;
            NavAgent.enabled = false;
        }
        else  if (HightState == CZombieRespawn.EZombieStartingPoint.Land)
        {
            StartCoroutine(DoAnim(EZombieAnim.Walk1.ToString(), EZombieAnim.None.ToString(), 0.9f));
            eZombieAnim = EZombieAnim.Walk1;
            NavAgent.enabled = true;
        }

        MyBaseObject.SetActive(true);
    }


    public override void OnHight()
    {
        if (bFallEnd) return;

        Rootdata.vec = GetLocalRoot(ref Rootdata.currentIndex);

        Rootdata.dist = XYZSqrMagnitude(Rootdata.vec, MyTransform.position);

        // A waypoint counts as reached within a squared distance of 2. With 3 waypoints, index 3
        // targets the last one again through GetLocalRoot. Reaching it then matches the child
        // count, which latches bFallEnd and plays Standup1 then Walk1.
        if (Rootdata.dist < 2f)
        {
            if (MoveRootBase.childCount == Rootdata.currentIndex)
            {
                bFallEnd = true;
                StartCoroutine(DoAnim(EZombieAnim.Standup1.ToString(), EZombieAnim.Walk1.ToString(), 0.65f));
            }
            Rootdata.currentIndex++;
        }

        Vector3 dir = (Rootdata.vec - MyTransform.position).normalized;

        // On the normalized direction, vertical speed is 50 per second against 5 horizontally.
        MyTransform.position += new Vector3(dir.x * Time.deltaTime * 5f, dir.y * Time.deltaTime * 50f, dir.z * Time.deltaTime * 5f);
    }

    public override void DoDamage(ref string hitName)
    {
        if (Health <= 0)
        {
            DoDeath();
            return;
        }

        StartCoroutine(DoAnim(EZombieAnim.Damage1.ToString(), EZombieAnim.Walk1.ToString(), 0.65f));
    }

    /// <summary>
    /// Plays startName and polls each frame until its normalized time passes fadeTime, then queues
    /// endName. Only an endName of Walk1 re-enables the agent and switches to Land. An endName of
    /// None just plays startName.
    /// </summary>
    private IEnumerator DoAnim(string startName, string endName, float fadeTime = 0.9f)
    {
        if (endName != EZombieAnim.None.ToString())
        {
            Anim.CrossFade(startName);
            while (true)
            {
                if (Anim[startName].normalizedTime > fadeTime)
                {
                    Anim.CrossFadeQueued(endName, 0.4f, QueueMode.PlayNow);
                    if(endName == EZombieAnim.Walk1.ToString())
                    {
                        NavAgent.enabled = true;
                        HightState = CZombieRespawn.EZombieStartingPoint.Land;
                    }
                    break;
                }
                yield return null;
            }
        }
        else
        {
            Anim.CrossFade(startName);
        }
        
        yield return null;
    }

    public override void OnLand()
    {
        float dist = XZSqrMagnitude(ObjData.walkTarget.position, MyTransform.position);

        // Within about 2.24 units horizontally, the zombie faces the player object and leaves Land
        // so FixedUpdate stops steering. It also stops the agent and attacks.
        if (dist < 5f)
        {
            RotateTowards(ObjData.objectTarget.position);
            HightState = CZombieRespawn.EZombieStartingPoint.None;
            NavAgent.enabled = false;
            StartCoroutine(DoAnim(EZombieAnim.Attack1.ToString(), EZombieAnim.Wait1.ToString(), 0.9f));
            return;
        }
        
        NavAgent.destination = ObjData.walkTarget.position;
    }

    
    private void FixedUpdate()
    {
        switch (HightState)
        {
            case CZombieRespawn.EZombieStartingPoint.Hight:
                OnHight();
                break;
            case CZombieRespawn.EZombieStartingPoint.Climb:
                break;
            case CZombieRespawn.EZombieStartingPoint.Land:
                OnLand();
                break;
        }
    }
}
