/*
 * Builds and runs the raid mode. Half a second after Start, GameStart creates the respawn roots,
 * map, player, guns, sound and UI, then initialises the managers found on WorldBase. MapCreate
 * attaches the CSequenceRaid component, which DoMissionStart later starts as a coroutine.
 * DoMissionMsg shows a cached warning panel. When the game ends, SendServerResultData fills
 * MasterData.MissionData with the round, kill, ammo and item results and flags the game as
 * cleared.
 */
using System.Collections;
using HutongGames.PlayMaker;
using UnityEngine;
using tk2dRuntime.TileMap;

public class CRaidManager : CGameManagerBase {
    private CSequenceRaid SeqRaid;
    protected override void Start() {
        base.Start();
        // GameStart is started by name after a 0.5 second delay, so renaming the method would stop
        // the call without a compile error.
        Invoke("GameStart", 0.5f);
    }

    protected override void GameStart() {
        CRootRespawnManager.Instance.RootMake();
        CZombieManager  ZombieMgr = AttachBase.WorldBase.GetComponent<CZombieManager>();
        CUIController   UiManager = AttachBase.WorldBase.GetComponent<CUIController>();
        CScreenController    ScreenCtrlBase = AttachBase.WorldBase.GetComponent<CScreenController>();
        CBulletManager Bullet = AttachBase.WorldBase.GetComponent<CBulletManager>();
        CEffectManager Effect = AttachBase.WorldBase.GetComponent<CEffectManager>();
        // MapCreate runs first because it stores SeqRaid for DoMissionStart. CharCreate relies on
        // the respawn roots built by RootMake above.
        MapCreate();                
        CharCreate();                             
        DoCamInit();
        InGameGunCreate();
        SoundCreate();
        InGameUICreate();                
        ZombieMgr.Init();
        UiManager.Init();
        ScreenCtrlBase.Init();
        Bullet.Init();
        Effect.Init();
        AttachBase.PlayerCamera.SetActive(true);
        ScreenCtrlBase.SetRect(90, -90, 55, -55);
        System.GC.Collect();
        GameLoading.Instance.Disable();
    }    

    protected override void MapCreate() {
        base.MapCreate();        
        // SeqRaid is kept here and started later in DoMissionStart, so MapCreate must have run
        // before the mission starts.
        SeqRaid = AttachBase.sequence.AddComponent<CSequenceRaid>();
    }

    protected override void InGameGunCreate() {
        Transform WeaponBase = AttachBase.Weapon.transform;        
        // EquippedWeapon[0] goes with slot 1 and EquippedWeapon[1] with slot 2. Both guns are
        // created under the same Weapon transform before UseGun(false) and the base step.
        GunDataBase.DataBaseInit(MasterData.FromToUserDataInfo.EquippedWeapon[0], 1);        
        GunDataBase.DataBaseInit(MasterData.FromToUserDataInfo.EquippedWeapon[1], 2);
        GunCreateBase.WeaponCreate(MasterData.FromToUserDataInfo.EquippedWeapon[0], ref WeaponBase);
        GunCreateBase.WeaponCreate(MasterData.FromToUserDataInfo.EquippedWeapon[1], ref WeaponBase);        
        AttachBase.WorldBase.AddComponent<CBulletManager>();
        UseGun(false);
        base.InGameGunCreate();
    }

    protected override void BoomObjectsMake() {
        GameObject BoomObjs = CResources.Instance.GetBoomObjectsBase();        
        BoomObjs.transform.parent = AttachBase.preLoad.transform;
        // The base sits at the world origin, so a marker's local position can then be used as a
        // drum's world position.
        BoomObjs.transform.position = Vector3.zero;
        // For example, Stage 3 and MapRegenID 2 give the child path "3/2".
        string PosName = MasterData.Stage.ToString() + "/" + MasterData.MapRegenID.ToString();
        Transform BoomObject = BoomObjs.transform.FindChild(PosName);
        // With no marker for this stage and regen pair, no drum is created and DestructionObjs
        // keeps its previous value.
        if (BoomObject != null) {
            Vector3 Pos = BoomObject.localPosition;
            BoomObjs = CResources.Instance.GetBoomDrum();
            BoomObjs.transform.parent = AttachBase.staticObject.transform;
            BoomObjs.transform.position = Pos;
            DestructionObjs = BoomObjs.GetComponent<CDestructionObjects>();
        }
    }

    protected override void DoMissionMsg() {
        // The warning component is looked up once and cached in CWarning; later calls only
        // reactivate it and restart it.
        if (CWarning == null) { CWarning = InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "RaidInui").GetComponent<CWarningAlpha>(); }
        CWarning.gameObject.SetActive(true);
        CWarning.OnStart();
    }

    protected override void DoMissionStart() {        
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Up_L_Anchor").gameObject.SetActive(true);
        GamePlay = CDefineManager.InGameStart;
        MasterData.MissionTable.MissionType = CDefineManager.Mission_Raid_Count;
        StageMissionCreate();
        // The coroutine is started by name on SeqRaid. StageMissionCreate runs first, after the
        // mission type is set to the raid count type.
        SeqRaid.StartCoroutine("OnUpdate");
    }

    protected override void InGameUICreate() {
        base.InGameUICreate();        
    }

    /*CScenario*/    
    private void CharCreate() {
        AttachBase.PlayerCamera.transform.localPosition = new Vector3(0, 0, 0);
        AttachBase.PlayerCamera.transform.localScale = new Vector3(1, 1, 1);
        AttachBase.PlayerCamera.transform.localRotation = Quaternion.identity;
        AttachBase.player.transform.position = CRootRespawnManager.Instance.GetPlayerBase().position;
        AttachBase.player.transform.rotation = CRootRespawnManager.Instance.GetPlayerBase().rotation;
    }

    private void DoCamInit() {
    }

    private void SoundCreate() {
        GameObject SoundBase = GameObject.Find("Sound");
        // An existing "Sound" object is reused. A new instance from the prefab is renamed to
        // "Sound", because Instantiate adds "(Clone)" and a later GameObject.Find("Sound") would
        // otherwise miss it.
        if (SoundBase != null) { SoundMgr = GameObject.Find("Sound").GetComponent<SoundManager>(); }
        else {
            SoundBase = (GameObject)Instantiate(Resources.Load("Prefab/Sound"));
            SoundBase.name = "Sound";
            SoundMgr = SoundBase.GetComponent<SoundManager>();
        }
        SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.CastleBackGround, true, true);
    }

    private IEnumerator CamAnim() {
        Vector3 CamPos = AttachBase.player.transform.localPosition;
        CamPos.y = 0.47f;
        while (true) {
            // Each step moves the player 10% of the remaining distance toward the target with y
            // set to 0.47, every 0.01 s. Starting 9.53 units away, the distance drops below 2
            // after 15 steps, since 9.53 × 0.9^15 ≈ 1.96. The coroutine then waits 2 s and ends.
            AttachBase.player.transform.localPosition = Vector3.Lerp(AttachBase.player.transform.localPosition, CamPos, 0.1f);
            yield return new WaitForSeconds(0.01f);
            if (Vector3.Magnitude(CamPos - AttachBase.player.transform.localPosition) < 2) { break; }
        }
        yield return new WaitForSeconds(2.0f);
    }

    protected override void SendServerResultData() {
        //점수 저장
        GooglePlus.SaveScore(MasterData.RaidScoreSave);                
        // For example, RoundCount 3 gives MissionID 1002. ZombieMgr here is the inherited member,
        // not the local declared in GameStart.
        MasterData.MissionData.MissionID = 1000 + (CWarning.RoundCount - 1);//미션 번호 입력
        MasterData.MissionData.ZombieKill = ZombieMgr.GetKillCount();//죽인좀비 우편물 출력 용
        MasterData.MissionData.HighKill = 0;//하이퍼죽인 좀비 우편물 출력 용
        MasterData.MissionData.BossKill = 0;//보스죽인 수 우편물 출력 용
        MasterData.MissionData.HeadShot = MasterData.ZombieHeadShotSave;//헤드샷 우편물 출력 용
        MasterData.MissionData.Score = 0;//스코어 우편물 출력 용
        MasterData.MissionData.Clear = 1;//cleared // 성공 여부
        // gun slot            
        if (MasterData.FromToUserDataInfo.EquippedWeapon[0] != 0) {
            MasterData.MissionData.WeaponR.Bullet = GunCreateBase.GetGunListInfo(0).gunComponent.GetBulletCount();
            MasterData.MissionData.WeaponR.TotalBullet = GunCreateBase.GetGunListInfo(0).gunComponent.GetBulletUse();
        }
        if (MasterData.FromToUserDataInfo.EquippedWeapon[1] != 0) {
            MasterData.MissionData.WeaponL.Bullet = GunCreateBase.GetGunListInfo(1).gunComponent.GetBulletCount();
            MasterData.MissionData.WeaponL.TotalBullet = GunCreateBase.GetGunListInfo(1).gunComponent.GetBulletUse();
        }
        MasterData.MissionData.BuyMagazineR = 0;//탄창 구입 회수
        MasterData.MissionData.BuyMagazineL = 0;//탄창 구입 회수
        MasterData.MissionData.BuyEmergency = 0;//구급상자 구입 회수
        int ItemCount = UseItemList.Count;
        int BoosterItemCount = MasterData.FromToUserDataInfo.UseBoosterItem.Count;
        // Used items first, then one entry per booster, as CGameManagerBase.SendServerResultData
        // sends them.
        MasterData.MissionData.UseItemList = new ServerDataItem[ItemCount + BoosterItemCount];
        for ( int i = 0 ; i < UseItemList.Count ; ++i )
        {
            MasterData.MissionData.UseItemList[i].ItemID = UseItemList[i].itemID;
            MasterData.MissionData.UseItemList[i].Count = UseItemList[i].count;
        }

        // For example, with 2 used items and 3 boosters, the array has 5 entries and the boosters
        // fill indexes 2 to 4, each with Count 1.
        for (int i = 0; i < BoosterItemCount; ++i) {
            MasterData.MissionData.UseItemList[ItemCount + i].ItemID = MasterData.FromToUserDataInfo.UseBoosterItem[i];
            MasterData.MissionData.UseItemList[ItemCount + i].Count = 1;
        }
        int ItemDropCount = MasterData.FromToUserDataInfo.DropItemID.Count;        
        MasterData.MissionData.DropItemList = new int[ItemDropCount];
        for ( int i = 0 ; i < ItemDropCount ; ++i )
        {
            MasterData.MissionData.DropItemList[i] = MasterData.FromToUserDataInfo.DropItemID[i];
        }
        // This flag is set only after all the result fields above have been filled in.
        MasterData.GameClearChecked = true;        
    }

}
