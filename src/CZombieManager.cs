/*
 * Runs zombie combat and spawning for a level. Init caches the scene anchors, and zombies move
 * between the child groups of zombieBase: ZombieSpawn and DoReSpawn take pooled ones from
 * buffer/<ability ID> into life, and a kill through SetDeathTypeDamage moves them to death.
 * SetHealthDamage turns a collider hit into boosted damage, score labels and a lookup of the
 * zombie root, then routes by the zombie's NotDeath value. KillCount drives item drops, the saved
 * kill total and the Sound picker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CZombieManager : MonoBehaviour
{
    #region Member variable.
    private Transform Player;
    private GameObject ZombieBase;
    private GameObject TargetBase;
    private Transform UINaviBase;
    private tk2dClippedSprite UIHPBase;
    private Transform CureentTarget;
    private Transform Life;
    private Transform Buffer;
    private Transform Death;
    private Transform NoDeath;
    private Transform Effect;
    private float GrenadeDamage;
    private CZombieRespawn ReSpawn;
    private CZombieBase ZombieActive;
    private CSequenceBase SeqBase;
    private CResources Resource;
    private CGameManagerBase Mgr;
    private CBatchData Batchdata;
    private ReSpawnData ReSpawndata;
    private CKillPoint KillPoint;
    private CUITimeGauge TimerGauge;
    private int KillCount;
    private int HeadShotCount;
    /// <summary>
    /// Last wrapped index into the respawn point list. Countingloop keeps growing across
    /// ZombieSpawn calls, so point selection continues where the previous wave stopped.
    /// </summary>
    private int reCounting;
    private int Countingloop;
    #endregion

    /// <summary>
    /// Holds the batch sizes built by ZombieSpawn and is cleared at the start of each call.
    /// </summary>
    private List<int> SpawnPool = new List<int>(); 

    #region Local struct.
    /// <summary>
    /// Zombie Animator "State": the same numbers as the clip names (Walk_2, Attack_4, StandUp_9).
    /// </summary>
    public enum EZombieAnimationState
    {
        Wait = CDefineManager.ZombieWait,
        Walk = CDefineManager.ZombieWalk,
        Run = CDefineManager.ZombieRun,
        Attack = CDefineManager.ZombieAttack,
        Damage = CDefineManager.ZombieDamage,
        Death = CDefineManager.ZombieDeath,
        Boss_Death = CDefineManager.ZombieGreatDeath,
        Standup = CDefineManager.ZombieStandUp,
        Climb = CDefineManager.ZombieClimb,
    }

    public struct CBatchData
    {
        public GameObject respawnBase;
        public Transform currentRepawn;
        public List<GameObject> respawnlist;
    }

    private struct ReSpawnData
    {
        public float delta;
        public float frame;
        public int count;
        public int maxCount;
        public bool enable;
    }
    #endregion

    #region Public methhods.
    /// <summary>
    /// Must run before any damage or spawning, since the other methods use the objects found here.
    /// </summary>
    public void Init()
    {
        ZombieBase = GameObject.Find("zombieBase");
        Buffer = ZombieBase.transform.FindChild("buffer");
        Death = ZombieBase.transform.FindChild("death");
        NoDeath = ZombieBase.transform.FindChild("noDeath");
        Life = ZombieBase.transform.FindChild("life");
        UINaviBase = GameObject.Find("Inui/tk2dCamera/Anchor/Mid_C_Anchor/dirlist").transform;
        TargetBase = GameObject.Find("TargetBase");
        Batchdata = new CBatchData();
        Resource = GameObject.Find("World").GetComponent<CResources>();
        Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        SeqBase = GameObject.Find("sequence").GetComponent<CSequenceBase>();
        Player = GameObject.Find("player").transform;
        // The damage each zombie inside grenade range takes in GrenadeDeath.
        GrenadeDamage = 100f;
    }

    public int GetKillCount()
    {
        return KillCount;
    }


    #endregion

    #region Private methhods.

    private void Create() { }

    #endregion

    #region Damage.
    public void SetHealthDamage(Collider coll, Vector3 pos, Quaternion rot, float damage)
    {
        string collisionName = coll.name;
        Transform effectTarget = null;
        int newDamageProc = 0;
        // The roll ranges from 0 to 99, and values 0 to 5 are critical, a 6 percent chance.
        int criticalRoll = Random.Range(0, 100);

        // Boosts compound. Damage 10 with the 50 percent booster becomes 15, and a critical with
        // DoubleCritical makes it 19.5. Without DoubleCritical, the critical adds 15 percent
        // instead.
        if(Mgr.bBossterItem_50PerDamage == true)
        {
            damage = damage + (damage * 0.5f);
        }

            if (criticalRoll <= 5)
            {
                if(Mgr.bBossterItem_DoubleCritical == true)
                {
                    damage = damage + (damage * 0.30f);
                }
                else
                {
                    damage = damage + (damage * 0.15f);
                }

                if (Mgr.GetWarning() != null)
                    Mgr.GetWarning().SetScore("Cirtical");
                Resource.GetCriticalUI().SetActive(true);
            }

        if (Mgr.GetWarning() != null)
        {
            switch (collisionName)
            {
                case "HeadColl":
                    Mgr.GetWarning().SetScore("Head");
                    break;

                case "BodyColl":
                    Mgr.GetWarning().SetScore("Body");
                    break;
 
                case "LForearmColl": //LForearm
                    Mgr.GetWarning().SetScore("Forearm");
                    break;

                case "LArmColl": //LArm
                    Mgr.GetWarning().SetScore("Arm");
                    break;

                case "RForearmColl": //RForearm
                    Mgr.GetWarning().SetScore("Forearm");
                    break;

                case "RArmColl": //RArm
                    Mgr.GetWarning().SetScore("Arm");
                    break;

                case "LThighColl": //LThigh
                    Mgr.GetWarning().SetScore("Thigh");
                    break;

                case "RThighColl": //RThigh
                    Mgr.GetWarning().SetScore("Thigh");
                    break;

                case "LCalfColl": //LCalf
                    Mgr.GetWarning().SetScore("Calf");
                    break;

                case "RCalfColl": //RCalf
                    Mgr.GetWarning().SetScore("Calf");
                    break;
            }
        }

        // Each collider sits at a fixed depth under the zombie root in the model hierarchy, so the
        // number of parent steps differs per body part, and a rig with a different depth resolves
        // a different transform. Only a head hit awards money, 10 per hit.
        switch (collisionName)
        {
            case "HeadColl":
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent.parent; 
                CEffectManager.Instance.Money.Play();
                MasterData.GetMoney += 10;
                MasterData.ZombieHeadShotSave++;
                Mgr.GetMoneyUI().SendMessage("Play", SendMessageOptions.DontRequireReceiver);
                Mgr.GetDamageUIData().SendMessage("SetEnable");
                break;

            case "NeckColl":
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent; 
                break;

            case "BodyColl":
                effectTarget = coll.transform.parent.parent.parent; 
                break;

            case "LCalfColl":
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent; 
                break;

            case "LThighColl"://LThigh
                effectTarget = coll.transform.parent.parent.parent.parent.parent; 
                break;

            case "LForearmColl": //LForearm
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent.parent.parent.parent; 
                break;

            case "LArmColl": //LArm
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent.parent.parent; 
                break;

            case "RCalfColl": //RCalf
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent; 
                break;

            case "RThighColl": //RThigh
                effectTarget = coll.transform.parent.parent.parent.parent.parent; 
                break;

            case "RForearmColl": //RForearm
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent.parent.parent.parent; 
                break;

            case "RArmColl": //RArm
                effectTarget = coll.transform.parent.parent.parent.parent.parent.parent.parent.parent;
                break;
        }

        // A collider name outside the list does no damage, although the critical roll above may
        // already have shown its UI.
        if (effectTarget == null)
        {
            return;
        }

        CEffectManager.Instance.BloodEffect.Play(ref pos);

        CZombieBase zombie = effectTarget.GetComponent<CZombieBase>();
        zombie.SetHealth(ref damage);

        // Value 1 goes to kill handling and value 2 only to the damage reaction. For any other
        // value, health is reduced with no follow-up.
        if (zombie.NotDeath == 1)
        {
            SetDeathTypeDamage(ref zombie, ref collisionName, ref effectTarget);
        }
        else if (zombie.NotDeath == 2)
        {
            SetNoDeathTypeDamage(ref zombie, ref collisionName);
        }
    }

    private void SetNoDeathTypeDamage(ref CZombieBase zombie, ref string hitName)
    {
        zombie.DoDamage(ref hitName);
    }

    /// <summary>
    /// Between 11 and 19 kills, 3 of 50 outcomes play a cheer. Otherwise, 1 in 10 plays the
    /// headshot sound.
    /// </summary>
    private void Sound()
    {
        if (KillCount > 10 && KillCount < 20)
        {
            switch (Random.Range(0, 50))
            {
                case 5:
                    Mgr.SoundMgr.InGameSound((int)SoundManager.EINGameSourceType.INGAME_ZOMBIE_KILLING, true);
                    break;

                case 7:
                    Mgr.SoundMgr.InGameSound((int)SoundManager.EINGameSourceType.INGAME_NICE, true);
                    break;

                case 9:
                    Mgr.SoundMgr.InGameSound((int)SoundManager.EINGameSourceType.INGAME_GREAT, true);
                    break;
            }
        }
        else
        {
            switch (Random.Range(0, 10))
            {
                case 0:
                    break;

                case 1:
                    break;

                case 2:
                    break;

                case 3:
                   Mgr.SoundMgr.InGameSound((int)SoundManager.EINGameSourceType.INGAME_HEADSHOT, true);
                    break;

                case 4:
                    break;
            }
        }
    }


    private void SetDeathTypeDamage(ref CZombieBase zombie, ref string hitName, ref Transform targetZombie)
    {
        // A kill counts when health is at or below 0 after SetHealth. The zombie is then parented
        // under death, which also takes it out of life.
        if (zombie.Health <= 0f)
        {
            KillCount += 1;
            MasterData.ZombieKillSave = KillCount;

            Mgr.DoItemDrop(KillCount);

            if (hitName == "HeadColl")
            {
                // With this gun ID, the zombie is replaced by a broken model at the same place
                // with a random Y rotation.
                if (Mgr.GunData().Id == 101000)
                {
                    CZombieBroken broken = Resource.GetZombieBroken().AddComponent<CZombieBroken>();
                    broken.transform.position = targetZombie.transform.position;
                    broken.transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                    targetZombie.gameObject.SetActive(false);
                }

                // Only a direct child named Head is hidden.
                if (targetZombie.Find("Head") != null)
                {
                    switch (Random.Range(0, 10))
                    {
                        case 0:
                            break;

                        case 1:
                            break;

                        case 2:
                            break;

                        case 3:
                            break;

                        case 4:
                            Mgr.SoundMgr.InGameSound((int)SoundManager.EINGameSourceType.INGAME_RECIEVUE_DAMAGE1, true);
                            break;

                        case 5:
                            break;

                        case 6:
                            break;
                    }

                    targetZombie.Find("Head").gameObject.SetActive(false);
                }

                // Cancelling first means kills less than a second apart produce a single Sound
                // call, one second after the last kill.
                CancelInvoke("Sound");
                Invoke("Sound",1f);
            }

            targetZombie.parent = Death;
        }
        else
        {

            zombie.DoDamage(ref hitName);
        }

    }

    /// <summary>
    /// Grenade only death
    /// </summary>
    private void GrenadeDeath(Transform target)
    {
        CZombieBase zombie = null;
        Transform targetTr = null;
        float dist = 0;

        // Walks life backwards because a kill reparents the zombie to death, which removes it from
        // life's children, and counting down keeps the remaining indices valid. The
        // square-distance limit of 1000 is a radius of about 31.6 units.
        if (Life.childCount > 0)
        {
            for (int i = Life.transform.childCount - 1; i >= 0; --i)
            {
                targetTr = Life.transform.GetChild(i);
                dist = Mathf.Abs(Vector3.SqrMagnitude(target.position - targetTr.position));

                if (dist < 1000f)
                {
                    if (Mgr.GetWarning() != null)
                        Mgr.GetWarning().SetScore("Grenade");

                    zombie = targetTr.GetComponent<CZombieBase>();
                    string collisionName = "Grenade";
                    zombie.SetHealth(ref GrenadeDamage);
                    SetDeathTypeDamage(ref zombie, ref collisionName, ref targetTr);
                }
            }

            MasterData.ZombieKillSave = KillCount;
        }
    }
    #endregion



    /// <summary>
    /// Splits spawnCount into batches of at most limit, then spawns each batch at 0.1 second
    /// intervals with a 0.5 second pause after it. For example, 7 with limit 3 gives batches 3, 3,
    /// 1, and 6 gives 3, 3. A count of 0 gives a single empty batch, so nothing spawns.
    /// </summary>
    public IEnumerator ZombieSpawn(int limit, int spawnCount, int abilityID, int[] rePoint)
    {
        int remaining = spawnCount;
        int index = 0;
        int indexcounter = 0;

        SpawnPool.Clear();

        while (true)
        {
            int n = remaining - limit;
            // Both n == 0 and n < 0 end the split, so the last batch is either a full limit or the
            // remainder.
            if (n > 0)
            {
                SpawnPool.Add(limit);
                remaining -= limit;
            }
            else if (n == 0)
            {
                SpawnPool.Add(limit);
                remaining -= limit;
                break;
            }
            else
            {
                SpawnPool.Add(remaining);
                remaining -= limit;
                break;
            }

            yield return null;
        }

        int respawnIndex = 0;

        while (SpawnPool.Count > index)
        {
            while (SpawnPool[index] > indexcounter)
            {
                // Respawn points are used in turn from rePoint, and an entry of 0 is replaced with
                // the first entry.
                reCounting = Countingloop % rePoint.Length;
                respawnIndex = rePoint[reCounting];

                if (rePoint[reCounting] == 0)
                    respawnIndex = rePoint[0];

                StartCoroutine(DoReSpawn(respawnIndex, abilityID));

                ++indexcounter;
                ++Countingloop;
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(0.5f);

            ++index;
            indexcounter = 0;
        }
    }

    /// <summary>
    /// Takes the first pooled zombie for this ability ID, moves it into life at the chosen respawn
    /// base and activates it. When the pool is empty, nothing happens.
    /// </summary>
    private IEnumerator DoReSpawn(int index, int abilityID)
    {
        if (Buffer.FindChild(abilityID.ToString()).childCount > 0)
        {
            ZombieActive = Buffer.FindChild(abilityID.ToString()).GetChild(0).GetComponent<CZombieBase>(); //select zombie
            ZombieActive.transform.parent = Life;
            ZombieActive.transform.position = CRootRespawnManager.Instance.GetRespawnBase(index).position; // select position
            ZombieActive.gameObject.SetActive(true);

            // The start mode comes from the spawn height. Above 0 starts Hight, exactly -1 stands
            // up from the bottom, other heights below 0 climb from the top, and exactly 0 lands.
            if (ZombieActive.transform.position.y > 0)
                ZombieActive.Set((int)CZombieBase.EZombieAnimation.WALK, index, CZombieRespawn.EZombieStartingPoint.Hight);
            else if (ZombieActive.transform.position.y < 0)
            {
                if (ZombieActive.transform.position.y == -1)
                    ZombieActive.Set((int)CZombieBase.EZombieAnimation.CLIMB_BOTTOM, index, CZombieRespawn.EZombieStartingPoint.StandUp);
                else
                    ZombieActive.Set((int)CZombieBase.EZombieAnimation.CLIMB_TOP, index, CZombieRespawn.EZombieStartingPoint.Climb);
            }
            else
                ZombieActive.Set((int)CZombieBase.EZombieAnimation.WALK, index, CZombieRespawn.EZombieStartingPoint.Land);
        }

        yield return null;
    }

    /// <summary>
    /// Freezes every live zombie by disabling its animator, navigation agent and behaviour
    /// component.
    /// </summary>
    public void OnWaiting()
    {
        for(int i = 0; i < Life.childCount; i++)
        {
            Life.GetChild(i).GetComponent<Animator>().enabled = false;
            Life.GetChild(i).GetComponent<NavMeshAgent>().enabled = false;
            Life.GetChild(i).GetComponent<CZombieBase>().enabled = false;
        }
    }
}
