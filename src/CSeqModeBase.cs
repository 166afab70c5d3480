/*
 * Builds zombie spawn waves from server tables for the selected stage, pre-creates their zombies,
 * and releases the waves over time. CSequenceBase finds the shared scene objects in Awake and, in
 * Start, calls NetCall, which subclasses use to fill parallel lists of counts, ability ids and
 * spawn points. CSequenceCounting spaces waves by a play clock and holds each next wave until the
 * last one's zombies are killed. CSequenceRaid makes and releases one raid round per run of its
 * update. CSequenceTimer releases waves at fixed seconds. Each adds a wave's size to
 * missionValue.counting as it spawns, and EndGame shows the clear screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plain holder for a level value and ten numbered pairs of regen count and ability id.
/// </summary>
public class CSequence_CountData
{
	public int REPointlv;
	public int Regencount_01;
	public int abilityID_01;
	public int Regencount_02;
	public int abilityID_02;
	public int Regencount_03;
	public int abilityID_03;
	public int Regencount_04;
	public int abilityID_04;
	public int Regencount_05;
	public int abilityID_05;
	public int Regencount_06;
	public int abilityID_06;
	public int Regencount_07;
	public int abilityID_07;
	public int Regencount_08;
	public int abilityID_08;
	public int Regencount_09;
	public int abilityID_09;
	public int Regencount_10;
	public int abilityID_10;
}




/// <summary>
/// Awake must run before Start, because NetCall, called from Start, parents objects under
/// BufferBase.
/// </summary>
public class CSequenceBase : MonoBehaviour
{
    /// <summary>
    /// Wraps one wave's spawn-point array so it can sit in RegenData, at the same index as that
    /// wave's AbilityID and Regencount entries.
    /// </summary>
    public struct REPointDataInfo
    {
        public int[] REPoint;
    }

    /// <summary>
    /// timer is the threshold compared with the spawn clock, count is the zombies in the wave, and
    /// spawnType decides whether IsSpawnChecked holds the next wave.
    /// </summary>
    public struct SpawnData
    {
        public float timer;
        public int count;
        public int spawnType;
    }
	/// <summary>
	/// counting is the number of zombies spawned so far, allCounting the total planned, and
	/// bMissionEndOnceCheck keeps the end sequence to a single run.
	/// </summary>
	protected struct MissionValue
	{
		public int counting;
		public int allCounting;
		public bool bMissionEndOnceCheck;
	}

    protected CTimer TextTimer;
	protected CZombieManager ZombieMgr;
	protected CGameManagerBase CMgr;
    protected CZombieCreateableBase CreateableBase = new CZombieCreateableBase();
	protected Transform InUI;

	protected GameObject BufferBase;
	protected GameObject LifeBase;

	protected List<SpawnData> SpawnEvent = new List<SpawnData>();

	protected float FrameTime = 0;
	protected int CurEventIndex = 0;
	protected int ChildCount = 0;

	protected MissionValue missionValue = new MissionValue ();

	/// <summary>
	/// Returns 0 until NetCall or Make has added up the waves.
	/// </summary>
	virtual public int GetMissionCount() { return missionValue.allCounting; }

	virtual protected void Awake ()
	{
		ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
		BufferBase = GameObject.Find("zombieBase/buffer");
		LifeBase = GameObject.Find("zombieBase/life");
	}
	/// <summary>
	/// Subclasses call this first and then Make, so NetCall has filled the lists Make reads.
	/// </summary>
	virtual protected void Start ()
	{
		InUI = GameObject.Find("Inui").transform;
		CMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
		ChildCount = CRootRespawnManager.Instance.RespawnBaseCount;

		NetCall();
	}
	virtual protected void Make() {}
	virtual public void NetCall(){}
	virtual protected void MissionSuccess(){}
	virtual protected IEnumerator OnUpdate(){ yield return null; }
	/// <summary>
	/// Builds the result data, marks the game ended, stops all sounds, and opens the result panel
	/// with the "Mission Clear" text passed by reference.
	/// </summary>
	virtual protected IEnumerator EndGame()
	{
		SendServerResultData();
		CMgr.GamePlay = CDefineManager.InGameEnd;
		CMgr.SoundMgr.InGameSoundAllStop();

		MasterData.MissionStats = "Mission Clear";

		GameObject obj = InUI.Find("MissionResultInui").gameObject;
		obj.SetActive(true);
		obj.GetComponent<CUIInMissionResult>().SetMissionStats(ref MasterData.MissionStats);

		yield return null;
	}
		
	/// <summary>
	/// Fills a clear record with the selected stage's mission id, the kill and headshot counts,
	/// Clear = 1, zeroed ammo and purchase fields and a fixed list of six drop item ids.
	/// </summary>
	virtual protected void SendServerResultData()
	{
		ServerCallMissionClear SVC = new ServerCallMissionClear();

		SVC.MissionID = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MissionID;
		SVC.ZombieKill = ZombieMgr.GetKillCount();
		SVC.HighKill = 0;
		SVC.BossKill = 0;
		SVC.HeadShot = MasterData.ZombieHeadShotSave;
		SVC.Score = 0;
		SVC.Clear = 1;

		SVC.WeaponL.Bullet = 0;
		SVC.WeaponL.TotalBullet = 0;
		SVC.WeaponR.Bullet = 0;
		SVC.WeaponR.TotalBullet = 0;

		SVC.BuyMagazineR = 0;
		SVC.BuyMagazineL = 0;
		SVC.BuyEmergency = 0;

		SVC.DropItemList = new int[6];
		
		SVC.DropItemList[0] = 700011;
		SVC.DropItemList[1] = 700012;
		SVC.DropItemList[2] = 700013;
		SVC.DropItemList[3] = 700014;
		SVC.DropItemList[4] = 700015;
		SVC.DropItemList[5] = 700022;

	}
	
}

/// <summary>
/// The three protected lists are parallel: index i of Regencount, AbilityID and RegenData describes
/// wave i, which is also SpawnEvent[i] once Make runs.
/// </summary>
public class CSequenceCounting : CSequenceBase
{
	/// <summary>
	/// Stored by IsSpawnChecked as the index of the wave released last.
	/// </summary>
	private int preIndex = 0;
    protected List<int> AbilityID = new List<int>();
    protected List<int> Regencount = new List<int>();
    protected List<REPointDataInfo> RegenData = new List<REPointDataInfo>();

    protected override void Awake()
	{
		base.Awake ();
   	}
	
	protected override void Start ()
	{
		base.Start();
		Make();
		StartCoroutine("OnUpdate");
	}
	
	/// <summary>
	/// The List indexer throws once CurEventIndex has passed the last wave.
	/// </summary>
	public SpawnData GetSpawnEvent()
	{
		return SpawnEvent[CurEventIndex];
	}
	
	
	/// <summary>
	/// Scans every MonstarRegenCount entry whose id matches the stage's regen value, not just the
	/// first.
	/// </summary>
	public override void NetCall()
	{
        CreateableBase.Make();

        int MonstarRegenValue = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MonstarRegenValue;
        int MonstarRegenCount = Server.DataTable.MonstarRegenCount.Length;
        int abilityCount = 0;

        for (int i = 0; i < MonstarRegenCount; i++ )
        {
            if (Server.DataTable.MonstarRegenCount[i].MonstarRegenCountID == MonstarRegenValue)
            {
                abilityCount = Server.DataTable.MonstarRegenCount[i].Ability.Length;
                for (int j = 0; j < abilityCount; j++)
                {
                    int count = Server.DataTable.MonstarRegenCount[i].Ability[j].RegenCount;
                    int abilityId = Server.DataTable.MonstarRegenCount[i].Ability[j].AbilityID;
                    int rePointCount = Server.DataTable.MonstarRegenCount[i].Ability[j].REPoint.Length;

                    // Abilities after the first zero count are dropped: counts 5, 3, 0, 4 give
                    // waves 5 and 3 only.
                    if (count == 0)
                    {
                        break;
                    }
                    Regencount.Add(count);
                    AbilityID.Add(abilityId);

                    REPointDataInfo rePoint = new REPointDataInfo();
                    rePoint.REPoint = Server.DataTable.MonstarRegenCount[i].Ability[j].REPoint;
                    RegenData.Add(rePoint);

                    // Makes one empty child of the buffer per ability id, named by that id, and
                    // skips ids that already have one.
                    if (!BufferBase.transform.Find(abilityId.ToString()))
                    {
                        GameObject zAbilityID = new GameObject(abilityId.ToString());
                        zAbilityID.transform.parent = BufferBase.transform;
                    }
                }
            }
        }


        // Pre-creates each wave's zombies. key restarts at 0 for each wave and is passed by
        // reference, then moved on by one after each call.
        int key = 0;
        for (int i = 0; i < Regencount.Count; i++)
        {
            key = 0;
            for (int j = 0; j < Regencount[i]; j++)
            {
                CreateableBase.GetLevelBase().CreateableZombie(ref key, AbilityID[i]);
                key++;
            }
        }
    }
	
	/// <summary>
	/// Adds waves only when the stage uses count spawning. Counts 5 and 3 give timers 1 and 2 and
	/// allCounting 8; any other spawn type leaves SpawnEvent empty and allCounting 0.
	/// </summary>
	protected override void Make()
	{
        for (int i = 0; i < Regencount.Count; i++ )
        {
            if (Server.DataTable.Stage[MasterData.LobbySelectStageNum].MonstarRegenType == CDefineManager.Spawn_Count)
            {
                    SpawnData se = new SpawnData();
                    se.spawnType = CDefineManager.Spawn_Count; // count
                    se.timer = 1f + i;
                    se.count = Regencount[i];
                    missionValue.allCounting += se.count;
                    SpawnEvent.Add(se);
            }
        }

	}
	
	override protected IEnumerator EndGame()
	{
		yield return StartCoroutine(base.EndGame());
	}
	
	/// <summary>
	/// Ends only on exact equality of kills and planned total, and starts EndGame just once.
	/// </summary>
	override protected void MissionSuccess()
	{
		if(missionValue.bMissionEndOnceCheck == false && missionValue.allCounting == ZombieMgr.GetKillCount())
		{
			missionValue.bMissionEndOnceCheck = true;
			StartCoroutine("EndGame");
		}
	}
	
	/// <summary>
	/// Returning true holds the next wave. The first wave is never held; after a count wave, the
	/// hold lasts until kills reach everything spawned so far; a time wave never holds; any other
	/// type holds for good.
	/// </summary>
	protected bool IsSpawnChecked(ref List<SpawnData> data)
	{
		preIndex = CurEventIndex - 1;
		//Is NegativeValue
		if(preIndex < 0)
		{
			return false;
		}
		
		if(data[preIndex].spawnType == CDefineManager.Spawn_Count )
		{
			if(ZombieMgr.GetKillCount() >= missionValue.counting)
			{
				return false;
			}
			return true;
		}
		else if(data[preIndex].spawnType == CDefineManager.Spawn_Time)
		{
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Releases at most one wave per call, and only once the clock reaches its timer. The caller
	/// must keep CurEventIndex inside SpawnEvent.
	/// </summary>
	protected virtual void OnSpawn(ref float timer)
	{
		if(SpawnEvent[CurEventIndex].timer <= timer)
		{		
			int count = SpawnEvent[CurEventIndex].count;
			missionValue.counting += count;
			StartCoroutine(ZombieMgr.ZombieSpawn(ChildCount, count, AbilityID[CurEventIndex], RegenData[CurEventIndex].REPoint));
			CurEventIndex++;
		}
	}
	
	/// <summary>
	/// Checks every 0.1 s, adding those 0.1 s to FrameTime only while playing and not held.
	/// </summary>
	protected virtual IEnumerator OnUpdate()
	{
		// With waves 5 and 3, about ten ticks bring FrameTime to 1 and release 5. The clock then
		// stops until 5 kills, and about ten more ticks release 3 at FrameTime 2.
		while(true)			
		{	
			if(CMgr.GamePlay == CDefineManager.InGameStart)
			{		
				if(IsSpawnChecked(ref SpawnEvent) == false)
				{
					if(SpawnEvent.Count > CurEventIndex)
					{
						FrameTime += 0.1f;		
						
						OnSpawn(ref FrameTime);
					}
				}
			}
			
			yield return new WaitForSeconds(0.1f);
		}
	}
}

/// <summary>
/// Make and NetCall are empty, so Start builds no waves; each run of OnUpdate adds one round
/// through NewMake.
/// </summary>
public class CSequenceRaid : CSequenceCounting
{
    bool Once = false;

    int counting = 0;
	override protected IEnumerator EndGame()
	{
		yield return StartCoroutine(base.EndGame());
	}
	
	protected override void Start ()
	{
		base.Start();
		
		StartCoroutine("OnReady");
	}

    /// <summary>
    /// Index must equal the number of rounds already made, because the new SpawnData reads
    /// Regencount[index], the entry appended just above.
    /// </summary>
    private void NewMake(int index)
    {
        CreateableBase.Make();
        int count = 0;

        count += Server.DataTable.MonstarRegenRaid[index].RegenCount;
        int regenCount = Server.DataTable.MonstarRegenRaid[index].RegenCount;
        int abilityId = Server.DataTable.MonstarRegenRaid[index].AbilityID;
        int rePointCount = Server.DataTable.MonstarRegenRaid[index].REPoint.Length;

        Regencount.Add(regenCount);
        AbilityID.Add(abilityId);

        REPointDataInfo rePoint = new REPointDataInfo();
        rePoint.REPoint = Server.DataTable.MonstarRegenRaid[index].REPoint;
        RegenData.Add(rePoint);

        if (!BufferBase.transform.Find(abilityId.ToString()))
        {
            GameObject zAbilityID = new GameObject(abilityId.ToString());
            zAbilityID.transform.parent = BufferBase.transform;
        }

        int key = 0;
        key = 0;
        SpawnData se = new SpawnData();
        se.spawnType = CDefineManager.Spawn_Count;
        // Round n is due at 0.5 + n on the shared FrameTime: round 0 at 0.5, round 1 at 1.5.
        se.timer = 0.5f + index;
        se.count = Regencount[index];
        missionValue.allCounting += se.count;
        SpawnEvent.Add(se);
        for (int j = 0; j < Regencount[index]; j++)
        {
            CreateableBase.GetLevelBase().CreateableZombie(ref key, AbilityID[index]);
            key++;
        }
    }
	
	
	protected override void Make()
	{
	}

	// The rounds come from MonstarRegenRaid alone (NewMake): the stage's regen-count waves are not
	// made, so the lists hold exactly one entry per round made.
	public override void NetCall()
	{
	}
	
	protected virtual void OnSpawn(ref float timer)
	{
		if(SpawnEvent[CurEventIndex].timer <= timer)
		{		
			int count = SpawnEvent[CurEventIndex].count;
			missionValue.counting += count;
			StartCoroutine(ZombieMgr.ZombieSpawn(ChildCount, count, AbilityID[CurEventIndex], RegenData[CurEventIndex].REPoint));
			CurEventIndex++;
		}
	}
	
	/// <summary>
	/// Hides the loading screen and, three seconds later, sends DoMissionMsg to the game manager.
	/// </summary>
	protected IEnumerator OnReady()
	{
		GameLoading.Instance.Disable();
		yield return new WaitForSeconds(3);
		
		CMgr.SendMessage("DoMissionMsg");
	}
	
	/// <summary>
	/// Each run makes round "counting" (0 on the first run) and raises it by one, so a later run
	/// makes the next MonstarRegenRaid entry. FrameTime carries over between runs: round 1 at 1.5
	/// follows round 0's 0.5 by about ten ticks.
	/// </summary>
	protected override IEnumerator OnUpdate()
	{	
        Once = false;
        NewMake(counting);
        counting++;
        System.GC.Collect();
		yield return new WaitForSeconds(0.5f);

        // Leaves once the round's wave is out: after the spawn, the hold from IsSpawnChecked or
        // the end of SpawnEvent breaks the loop.
        while (true)
        {
            if (CMgr.GamePlay == CDefineManager.InGameStart)
            {
                if (IsSpawnChecked(ref SpawnEvent) == true)
                {
                    break;
                }
                if (SpawnEvent.Count <= CurEventIndex)
                {
                    break;
                }
                FrameTime += 0.1f;
                OnSpawn(ref FrameTime);                
            }
            
            yield return new WaitForSeconds(0.1f);
        }

        // Checks every frame until kills reach everything spawned, then sends DoMissionMsg once
        // and ends the run.
        while (true)
		{
            if (CMgr.GamePlay == CDefineManager.InGameStart)
            {
                if(IsSpawnChecked(ref SpawnEvent) == false)
                {
                    if (!Once)
                    {
                        CMgr.SendMessage("DoMissionMsg");
                        Once = !Once;
                    }
                    break;
                }
            }

			yield return null;
		}	
	}
}

/// <summary>
/// Keeps its own private wave lists, separate from CSequenceCounting's; all waves are built in
/// NetCall, so Make has nothing to add.
/// </summary>
public class CSequenceTimer : CSequenceBase
{
	protected float PlayTime = 0;
	protected float TotalTime = 0;
    List<int> AbilityID = new List<int>();
    List<int> Regencount = new List<int>();
    List<int> Timer = new List<int>();
    List<REPointDataInfo> RegenData = new List<REPointDataInfo>();

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start ()
	{
		base.Start();
		Make();
		StartCoroutine("OnUpdate");
	}
	protected override void Make()
	{

	}
	
	override protected IEnumerator EndGame()
	{
		yield return StartCoroutine(base.EndGame());
	}
	
	/// <summary>
	/// A wave spawns only once the clock is strictly past its time: a wave at 3 appears when
	/// PlayTime reaches 4. At most one wave spawns per call, so waves sharing a time come out on
	/// consecutive ticks.
	/// </summary>
	protected void OnSpawn(ref float play)
	{
        if (SpawnEvent.Count - 1 < CurEventIndex)
        {
            return;
        }

		if(SpawnEvent[CurEventIndex].timer < play)
		{		
			int count = SpawnEvent[CurEventIndex].count;
			missionValue.counting += count;
			StartCoroutine(ZombieMgr.ZombieSpawn(ChildCount, count, AbilityID[CurEventIndex], RegenData[CurEventIndex].REPoint));
			CurEventIndex++;
		}
	}
	
	/// <summary>
	/// Ends once the life container has no children left, and starts EndGame just once.
	/// </summary>
	protected override void MissionSuccess()
	{
		if(LifeBase.transform.childCount == 0 && missionValue.bMissionEndOnceCheck == false)
		{		
			missionValue.bMissionEndOnceCheck = true;
			StartCoroutine("EndGame");
		}
	}
	
	/// <summary>
	/// Uses only the first MonstarRegenTime entry matching the stage (see the break below). It
	/// takes TotalTime from that entry and stops at the first zero-count ability.
	/// </summary>
	public override void NetCall()
	{
        CreateableBase.Make();

        int MonstarRegenValue = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MonstarRegenValue;
        int monstarRegenTimeCount = Server.DataTable.MonstarRegenTime.Length;

        MasterData.MissionTable.ValueTime = MasterData.MissionTable.ValueTime;

        int abilityCount = 0;

        for (int i = 0; i < monstarRegenTimeCount; i++ )
        {
            if (Server.DataTable.MonstarRegenTime[i].MonstarRegenTimeID == MonstarRegenValue)
            {
                abilityCount = Server.DataTable.MonstarRegenTime[i].Ability.Length;
                TotalTime = Server.DataTable.MonstarRegenTime[i].TotalTime;

                for (int j = 0; j < abilityCount; j++)
                {
                    int count = Server.DataTable.MonstarRegenTime[i].Ability[j].Count;
                    int abilityId = Server.DataTable.MonstarRegenTime[i].Ability[j].AbilityID;
                    int spawnTime = Server.DataTable.MonstarRegenTime[i].Ability[j].Time;

                    if (count == 0)
                    {
                        break;
                    }

                    Regencount.Add(count);
                    AbilityID.Add(abilityId);
                    Timer.Add(spawnTime);

                    REPointDataInfo rePoint = new REPointDataInfo();
                    rePoint.REPoint = Server.DataTable.MonstarRegenTime[i].Ability[j].REPoint;
                    RegenData.Add(rePoint);

                    if (!BufferBase.transform.Find(abilityId.ToString()))
                    {
                        GameObject zAbilityID = new GameObject(abilityId.ToString());
                        zAbilityID.transform.parent = BufferBase.transform;
                    }
                }
                break;
            }
        }
		
		int key = 0;
        for (int i = 0; i < Regencount.Count; i++)
        {
            key = 0;
            for (int j = 0; j < Regencount[i]; j++)
            {
                CreateableBase.GetLevelBase().CreateableZombie(ref key, AbilityID[i]);
                key++;
            }
        }

        // Every wave is time-based, so the held-wave logic of the counting sequence never applies
        // here.
        for (int i = 0; i < Regencount.Count; i++)
        {
            SpawnData se = new SpawnData();

            se.count = Regencount[i];
            se.timer = Timer[i];
            missionValue.allCounting += se.count;
            se.spawnType = CDefineManager.Spawn_Time;            
            SpawnEvent.Add(se);

        }
	}
	
	/// <summary>
	/// Adds one second per tick while playing and stops once PlayTime reaches TotalTime. With
	/// TotalTime 10, a wave at 9 spawns on the last tick, while a wave at 10 or later never spawns.
	/// </summary>
	protected virtual IEnumerator OnUpdate()
	{
        while (true)
        {
            if (CMgr.GamePlay == CDefineManager.InGameStart)
            {
                if (PlayTime >= TotalTime)
                {
                    break;
                }
                else
                {
                    PlayTime++;
                    OnSpawn(ref PlayTime);
                }
            }
            yield return new WaitForSeconds(1f);
        }
	}
}
