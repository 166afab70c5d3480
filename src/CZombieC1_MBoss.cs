/*
 * Controls a boss zombie by combining Animator root motion with a NavMeshAgent. OnEnable picks a
 * player target point, configures the agent, rolls an attack type and starts OnAnimMove, a
 * per-frame coroutine that runs until death. That loop handles off-mesh links and recovery from
 * damage or stand-up states, then calls SetupAgentLocomotion. Once the agent reaches stopping
 * distance, SetupAgentLocomotion latches MoveEnd and switches the animator to Attack. DoDamage
 * maps the hit collider to a DamageType, and OnAnimatorIK turns the head toward the player while
 * moving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CZombieC1_MBoss : CZombieBase
{
    private Transform Target;
    private Transform Player;
    private AnimatorStateInfo StateInfo;
    private float FaceWeight;
    private bool MoveEnd;
    private static Dictionary<string, int> DamageList = new Dictionary<string, int>()
    {
        {"DEAD_A", 2}, {"DEAD_B", 4}
    };

    float AngleRoot;
    bool MeshLinkEn = false;

    protected override void Awake()
    {
        base.Awake();
        // Degrees per radian, used to turn Atan2 results into degrees.
        AngleRoot = 57.295826f;
        Anim.runtimeAnimatorController = Resources.Load("ZombieAnim/Controller_Zombie3") as RuntimeAnimatorController;
    }

    protected override void Start()
    {
        base.Start();
        Anim.enabled = true;
    }

    /// <summary>
    /// TargetWalkLocation must run first, since the destination below reads Player and Target.
    /// DoAttackType then replaces the stopping distance of 15. Survival heads for the player point
    /// itself and multi-match for one of its children. Training and story set no destination here.
    /// </summary>
    void OnEnable()
    {
        TargetWalkLocation();

        NavAgent = GetComponent<NavMeshAgent>();
        NavAgent.updateRotation = false;
        NavAgent.stoppingDistance = 15;
        NavAgent.acceleration = 0f;
        NavAgent.radius = 1f;

        StateInfo = Anim.GetCurrentAnimatorStateInfo(0);

        DoAttackType();

        if (MasterData.GameMode == GAMESTATE_MSG.SURVIVAL)
        {
            NavAgent.destination = Player.position;
        }
        else if (MasterData.GameMode == GAMESTATE_MSG.STAGE)
        {
            switch (MasterData.GameModeType)
            {
                case (int)GAMESTAGE_MSG.TRAINING:
                    break;

                case (int)GAMESTAGE_MSG.STORY:
                    break;

                case (int)GAMESTAGE_MSG.MULTI_MATCH:
                    NavAgent.destination = Target.position;
                    break;
            }
        }

        StartCoroutine("OnAnimMove");
    }

    public override void DoDamage(ref string hitName)
    {
        if (Health <= 0)
        {
            DoDeath();
            return;
        }
        float value = 0;

        // Head and body hits give DamageType 0, left limbs 2 and right limbs 1. Any other name
        // keeps the previous value.
        switch (hitName)
        {
            case "HeadColl":
                DamageType = 0;
                break;
            case "BodyColl":
                DamageType = 0;
                break;
            case "LCalfColl":
                DamageType = 2;
                break;
            case "LThighColl":
                DamageType = 2;
                break;
            case "LForearmColl":
                DamageType = 2;
                break;
            case "LArmColl":
                DamageType = 2;
                break;
            case "RCalfColl":
                DamageType = 1;
                break;
            case "RThighColl":
                DamageType = 1;
                break;
            case "RForearmColl":
                DamageType = 1;
                break;
            case "RArmColl":
                DamageType = 1;
                break;
        }

        // Damage is not requested while the cached state info shows the stand-up state.
        if (!StateInfo.IsName("Base Layer.StandUp_9"))
        {
            Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Damage);
        }
    }

    /// <summary>
    /// Runs only in survival. Reaching the game-over screen disables this component, though DotProc
    /// still runs on that step.
    /// </summary>
    public override void FixedUpdate()
    {
        if (MasterData.GameMode == GAMESTATE_MSG.SURVIVAL)
        {
            if (CMgr.GamePlay == (int)UIName.UIP10_GameOver)
            {
                enabled = false;
            }
            DotProc();
        }
    }

    public override void Set(int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
    {
        base.Set(motion, spawnIdx, hight);
        
        StartAnimation(ref StartAnim);
    }

    public override void DoDeath()
    {
        base.DoDeath();
        // Resetting to 0 lets DoAttackType roll a new type the next time the object is enabled.
        ZombieAttackType = 0;
    }

    protected void TargetWalkLocation()
    {
        Player = CRootRespawnManager.Instance.GetPlayerTargetPoint();
        Transform playerTarget = Player;
        int count = playerTarget.childCount;
        ObjData.target = playerTarget.gameObject;
        TargetPointCount++;
        TargetPointCount %= playerTarget.childCount;
        Target = playerTarget.GetChild(TargetPointCount);
    }

    /// <summary>
    /// Rolls only while ZombieAttackType is 0. Random.Range(0, 2) yields 0 (blend 0, stop at 30) or
    /// 1 (blend 1, stop at 16). Any other stored type resets the blend to 0 and keeps the 15 set in
    /// OnEnable.
    /// </summary>
    private void DoAttackType()
    {
        if (ZombieAttackType == 0)
        {
            switch (Random.Range(0, 2))
            {
                case 0:
                    ZombieAttackType = 0;
                    Anim.SetFloat("Attack", 0);
					NavAgent.stoppingDistance = 30f;
                    break;
                case 1:
                    ZombieAttackType = 1;
                    Anim.SetFloat("Attack", 1);
					NavAgent.stoppingDistance = 16f;
                    break;
            }
        }
        else
        {
            Anim.SetFloat("Attack", 0);
        }
    }

    protected void SetupAgentLocomotion()
    {
        // MoveEnd latches once the agent arrives, and Attack is requested unless already
        // attacking. From Damage_5 the request waits until 95% of that clip has played.
        if (AgentDone())
        {
            MoveEnd = true;
            Motion = (int)CZombieManager.EZombieAnimationState.Attack;
            StateInfo = Anim.GetCurrentAnimatorStateInfo(0);

            if (!StateInfo.IsName("Base Layer.Attack_4"))
            {
                if (!StateInfo.IsName("Base Layer.Damage_5"))
                {
                    Anim.speed = 1;
                    Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
                }
                else
                {
                    if (StateInfo.normalizedTime > 0.95f && StateInfo.IsName("Base Layer.Damage_5"))
                    {
                        Anim.SetInteger("State", Motion);
                    }
                }
            }
        }
        
        float speed = NavAgent.desiredVelocity.magnitude;
        IDamageAnim(DamageType);

        if (MoveEnd)
        {
            return;
        }

        // Atan2(x, z) of the local desired velocity gives the signed heading error. For example,
        // local (1,0,0) is 90 degrees, and a 0.02 s step turns 3.6 degrees.
        Vector3 local = Quaternion.Inverse(MyTransform.rotation) * NavAgent.desiredVelocity;
        float rad = Mathf.Atan2(local.x, local.z) * AngleRoot;
        MyTransform.Rotate(new Vector3(0, rad * Time.deltaTime * 2, 0));
    }

    IEnumerator OnAnimMove()
    {
        while (true)
        {
            // Paused frames are skipped without touching the agent, and death latches MoveEnd and
            // ends the loop.
            if (Time.timeScale == 0)
            {
                yield return null;
				continue;
            }

            if (bDeath)
            {
                MoveEnd = true;
                break;
            }

            if (AgentDone() == false)
            {
                // Crossing an off-mesh link raises speed to 10. The first frame after the link
                // requests Standup unless the zombie is already standing up.
                if (NavAgent.isOnOffMeshLink)
                {
                    NavAgent.speed = 10.0f;
                    MeshLinkEn = true;
                }
                else
                {
                    StateInfo = Anim.GetCurrentAnimatorStateInfo(0);
                    if (MeshLinkEn)
                    {
                        MeshLinkEn = false;
                        if (!StateInfo.IsName("Base Layer.StandUp_9"))
                        {
                            Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Standup);
                        }
                    }
                    else
                    {
                        if (StateInfo.normalizedTime > 0.95f)
                        {
                            if (StateInfo.IsName("Base Layer.Damage_5") || StateInfo.IsName("Base Layer.StandUp_9"))
                            {
                                if (StateInfo.normalizedTime > 0.95f)
                                {
                                    Anim.SetInteger("State", Motion);
                                }
                            }
                        }
                    }
                    
                }
            }
             
            SetupAgentLocomotion();

            // On arrival the agent is held still. Otherwise its velocity is the animator's root
            // displacement for the frame, and the transform takes the animator's root rotation.
            if (MoveEnd == true)
            {
                NavAgent.velocity = Vector3.zero;
            }
            else
            {
                NavAgent.velocity = Anim.deltaPosition;
                MyTransform.rotation = Anim.rootRotation;
            }
            yield return null;
        }
    }

    protected bool AgentDone()
    {
        if (!NavAgent.enabled) return false;
        return NavAgent.pathPending == false && AgentStopping();
    }

    protected bool AgentStopping()
    {
        if (!NavAgent.enabled) return false;
        return NavAgent.remainingDistance <= NavAgent.stoppingDistance;
    }

   
    /// <summary>
    /// Applies only in Walk_2 or Run_3 before arrival. Within 55 units the head weight rises 2 per
    /// second (full in 0.5 s), and farther away it holds. In any other state it falls 4 per second.
    /// </summary>
    void OnAnimatorIK(int layerIndex)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (Anim)
        {
            if (MoveEnd == false)
            {
                if (StateInfo.IsName("Base Layer.Walk_2") || StateInfo.IsName("Base Layer.Run_3"))
                {
                    float fDist = Vector3.Magnitude(Player.position - MyTransform.position);

                    if (fDist < 55f)
                    {
                        FaceWeight += Time.deltaTime * 2.0f;
                        FaceWeight = Mathf.Clamp(FaceWeight, 0f, 1f);
                    }

                    Anim.SetLookAtWeight(FaceWeight, 0f, 0.7F, 0f, 0.5f);
                    Anim.SetLookAtPosition(Player.position);
                    return;
                }
            }
            FaceWeight -= Time.deltaTime * 4.0f;
            FaceWeight = Mathf.Clamp(FaceWeight, 0f, 1f);
        }
    }
}
