/*
 * Controls a regular zombie by combining Animator root motion with a NavMeshAgent. OnEnable picks
 * a player target point, configures the agent, rolls an attack type, caches the destination in
 * TargetPos and may play one of three zombie sounds. It then starts OnAnimMove, a per-frame
 * coroutine that runs until death. That loop handles off-mesh links and recovery from damage or
 * stand-up, then calls SetupAgentLocomotion. SetupAgentLocomotion latches MoveEnd at stopping
 * distance, switches to Attack and from then on keeps the zombie facing the target. SetHealth
 * applies damage and reports a percentage, and DoDamage requests the hit animation.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class CZombieC1_Normal : CZombieBase
{
    private Transform Target;
    private Transform Player;
    private AnimatorStateInfo StateInfo;
    private float FaceWeight;
    private bool MoveEnd;
    /// <summary>
    /// Last collider name passed to DoDamage.
    /// </summary>
    string HitName = string.Empty;

    /// <summary>
    /// Destination cached by OnEnable; Set turns toward it.
    /// </summary>
    private Vector3 TargetPos = Vector3.zero;
    private static Dictionary<string, int> DamageList = new Dictionary<string, int>()
    {
        {"DEAD_A", 2}, {"DEAD_B", 4}
    };

    float AngleRoot;
    bool MeshLinkEn = false;

    protected override void Awake()
    {
        base.Awake();
        // Degrees per radian, turning Atan2 results into degrees.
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
    /// Survival uses the player point flattened to height 0, and multi-match uses one of its
    /// children. Training and story set none, so TargetPos takes whatever destination the agent
    /// reports.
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
            NavAgent.destination = new Vector3(Player.position.x, 0, Player.position.z);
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

        TargetPos = NavAgent.destination;

        // Random.Range(0, 8) yields 0 to 7, so three of the eight outcomes play a sound, a 3 in 8
        // chance.
        switch (Random.Range(0, 8))
        {
            case 0:
                SoundManager.instace.InGameSound(CDefineManager.SD_inGameZombie1, true, false);
                break;
            case 1:
                SoundManager.instace.InGameSound(CDefineManager.SD_inGameZombie2, true, false);
                break;
            case 2:
                SoundManager.instace.InGameSound(CDefineManager.SD_inGameZombie3, true, false);
                break;
        }

        StartCoroutine("OnAnimMove");
    }

    /// <summary>
    /// The percentage left goes to the health display: for example, 30 of 120 gives 25. At zero or
    /// below, the mission counter is called, and a gun Id of 101000 selects DoGreatDeath over
    /// DoDeath.
    /// </summary>
    public override void SetHealth(ref float damage)
    {
        Health -= damage;

        float cur = (Health / HealthMax);

        float data = cur * 100.0f;

        CHealth.SetHealth(data);

        if (Health <= 0)
        {
            LobbyMissionManager.SetQuestCounting((int)MISSION_TYPE.X_MISSION_350006, 0);
            if (CMgr.GunData().Id == 101000)
            {
                DoGreatDeath();
            }
            else
            {
                DoDeath();
            }
            return;
        }
    }


    /// <summary>
    /// No health check happens here; health runs through SetHealth. Head and body give DamageType
    /// 0, left limbs 2 and right limbs 1, and other names keep the previous value.
    /// </summary>
    public override void DoDamage(ref string hitName)
    {
        HitName = hitName;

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

        if (!StateInfo.IsName("Base Layer.StandUp_9"))
        {
            Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Damage);
        }
    }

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

    /// <summary>
    /// TargetPos comes from OnEnable. If Set runs before OnEnable, TargetPos is still Vector3.zero
    /// and the zombie turns toward the world origin.
    /// </summary>
    public override void Set(int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
    {
        base.Set(motion, spawnIdx, hight);
        RotateTowards(TargetPos);
        StartAnimation(ref StartAnim);
    }

    public override void DoDeath()
    {
        base.DoDeath();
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
    /// Random.Range(0, 3) yields 0 (blend 0, stop at 15), 1 (blend 0.5, stop at 8) or 2 (blend 1,
    /// stop at 15). A stored nonzero type rolls nothing and resets the blend to 0, keeping the 15
    /// from OnEnable.
    /// </summary>
    private void DoAttackType()
    {
        if (ZombieAttackType == 0)
        {
            switch (Random.Range(0, 3))
            {
                case 0:
                    ZombieAttackType = 0;
                    Anim.SetFloat("Attack", 0);
					NavAgent.stoppingDistance = 15f;
                    break;
                case 1:
                    ZombieAttackType = 1;
                    Anim.SetFloat("Attack", 0.5f);
					NavAgent.stoppingDistance = 8f;
                    break;
                case 2:
                    ZombieAttackType = 2;
                    Anim.SetFloat("Attack", 1);
					NavAgent.stoppingDistance = 15f;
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

            if(!StateInfo.IsName("Base Layer.Attack_4"))
            {
                if(!StateInfo.IsName("Base Layer.Damage_5"))
                {
                    Anim.speed = 1;
                    Anim.SetInteger("State", (int)CZombieManager.EZombieAnimationState.Attack);
                }
                else
                {
                    if (StateInfo.normalizedTime > 0.95f && StateInfo.IsName("Base Layer.Damage_5"))
                    {

                        // Motion was set to Attack just above, so the speed-2 branch is never taken
                        // here.
                        if(Motion == (int)CZombieManager.EZombieAnimationState.Run)
                        {
                            Anim.speed = 2;
                        }
                        else
                        {
                            Anim.speed = 1;
                        }

                        Anim.SetInteger("State", Motion);
                    }
                }
            }
        }
        
        float speed = NavAgent.desiredVelocity.magnitude;
        IDamageAnim(DamageType);
        
        // After arrival, each call faces the target object on the ground plane: height is zeroed
        // before LookAt, and pitch and roll are cleared after.
        if(MoveEnd)
        {
            Vector3 pos1 = ObjData.target.transform.position;
            pos1.y = 0;
            MyTransform.LookAt(pos1);
            MyTransform.eulerAngles = new Vector3(0, MyTransform.eulerAngles.y, 0);
            return;
        }

        // Turn rate also scales with Anim.speed. For example, local desired velocity (1,0,0) is 90
        // degrees, and at speed 1 a 0.02 s step turns 3.6 degrees.
        Vector3 local = Quaternion.Inverse(MyTransform.rotation) * NavAgent.desiredVelocity;
        float rad = Mathf.Atan2(local.x, local.z) * AngleRoot;
        MyTransform.Rotate(new Vector3(0, rad * Time.deltaTime * 2 * Anim.speed, 0));
    }

    IEnumerator OnAnimMove()
    {
        while (true)
        {
            if (Time.timeScale == 0)
            {
                yield return null;
                continue;
            }

            // Death latches MoveEnd and ends the coroutine.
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
                                    // Leaving Damage_5 or StandUp_9 past 95% snaps the zombie to
                                    // face the target before resuming Motion.
                                    Vector3 pos = ObjData.target.transform.position;
                                    pos.y = 0;
                                    MyTransform.LookAt(pos);
                                    MyTransform.eulerAngles = new Vector3(0, MyTransform.eulerAngles.y, 0);
                                    Anim.SetInteger("State", Motion);
                                }
                            }
                        }
                    }
                    
                }
            }
             
            SetupAgentLocomotion();

            if (MoveEnd == true)
            {
                // With the agent disabled on arrival, AgentDone returns false from then on, so the
                // arrival block stops running while MoveEnd stays true.
                NavAgent.enabled = false;
                NavAgent.velocity = Vector3.zero;
            }
            else
            {
                // Before arrival, the velocity is the animator's root displacement for the frame,
                // and the rotation is the animator's root rotation.
                NavAgent.velocity = Anim.deltaPosition;
                MyTransform.rotation = Anim.rootRotation;
            }
            yield return null;
        }
    }

    /// <summary>
    /// False whenever the agent is disabled. True once no path is pending and the remaining
    /// distance is within stopping distance.
    /// </summary>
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
    /// Applies while walking or running before arrival. Within 55 units the head weight rises 2 per
    /// second and holds beyond that. In any other state it falls 4 per second, clamped to 0..1
    /// either way.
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
