/*
 * Builds and runs the scenario mode. GameStart creates the UI first, then the map, explosive drum,
 * player, guns and sound, initialises the WorldBase managers and shows the mission name banner.
 * MapCreate attaches a timer-based or count-based sequence component according to
 * MasterData.RegenType. SoundCreate starts the background sound and one delayed random ambient
 * sound.
 */
using System.Collections;
using HutongGames.PlayMaker;
using UnityEngine;

public class CScenarioManager : CGameManagerBase {
    protected override void Start() {
        base.Start();
    }

    //게임 매니저 스타트 에서 시작으로 옮김
    protected override void GameStart() {
        CRootRespawnManager.Instance.RootMake();
        CZombieManager ZombieMgr = AttachBase.WorldBase.GetComponent<CZombieManager>();
        CUIController UiManager = AttachBase.WorldBase.GetComponent<CUIController>();
        CScreenController ScreenCtrlBase = AttachBase.WorldBase.GetComponent<CScreenController>();
        CBulletManager Bullet = AttachBase.WorldBase.GetComponent<CBulletManager>();
        CEffectManager Effect = AttachBase.WorldBase.GetComponent<CEffectManager>();        
        // The UI is built before everything else here, and DoMissionMsg at the end looks up its
        // banner under InGameUIBase.
        InGameUICreate();

        MapCreate();
        BoomObjectsMake();
        CharCreate();
        DoCamInit();
        InGameGunCreate();
        SoundCreate();

        ZombieMgr.Init();
        UiManager.Init();
        ScreenCtrlBase.Init();
        Bullet.Init();
        Effect.Init();
        DoMissionMsg();

        AttachBase.PlayerCamera.SetActive(true);
        ScreenCtrlBase.SetRect(90, -90, 55, -55);
        System.GC.Collect();
    }    

    protected override void MapCreate() {
        base.MapCreate();        
        // A RegenType matching neither case adds no sequence component at all.
        switch (MasterData.RegenType) {
            case CDefineManager.Spawn_Time:
                AttachBase.sequence.AddComponent<CSeqScenarioTimer>();
                break;
            case CDefineManager.Spawn_Count:
                AttachBase.sequence.AddComponent<CSeqScenarioCount>();
                break;
        }
    }

    protected override void InGameGunCreate() {
        Transform WeaponBase = AttachBase.Weapon.transform;        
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
        BoomObjs.transform.position = Vector3.zero;
        string PosName = MasterData.Stage.ToString() + "/" + MasterData.MapRegenID.ToString();
        // The marker path is "Stage/MapRegenID", for example "3/2". The drum is placed only if
        // that child exists; otherwise DestructionObjs is left as it was.
        Transform BoomObject = BoomObjs.transform.FindChild(PosName);
        if (BoomObject != null) {
            Vector3 Pos = BoomObject.localPosition;
            BoomObjs = CResources.Instance.GetBoomDrum();
            BoomObjs.transform.parent = AttachBase.staticObject.transform;
            BoomObjs.transform.position = Pos;
            DestructionObjs = BoomObjs.GetComponent<CDestructionObjects>();
        }
    }

    protected override void DoMissionMsg() {
        // The mission name text is written before the banner is activated, so the banner shows the
        // current name as soon as it appears.
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "MissionStartInui/MiddleCenter/0/Text").GetComponent<TextMesh>().text = MasterData.MissionName;
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "MissionStartInui").gameObject.SetActive(true);
    }

    protected override void DoMissionStart() {
        GamePlay = CDefineManager.InGameStart;
        StageMissionCreate();
    }

    protected override void InGameUICreate() {
        base.InGameUICreate();
    }

    /*CScenario*/
    //캐릭터 생성
    void CharCreate() {
        AttachBase.PlayerCamera.transform.localPosition = new Vector3(0, 0, 0);
        AttachBase.PlayerCamera.transform.localScale = new Vector3(1, 1, 1);
        AttachBase.PlayerCamera.transform.localRotation = Quaternion.identity;
        AttachBase.player.transform.position = CRootRespawnManager.Instance.GetPlayerBase().position;
        AttachBase.player.transform.rotation = CRootRespawnManager.Instance.GetPlayerBase().rotation;
    }

    //카메라 셋팅
    void DoCamInit() {
    }

    void SoundCreate() {
        GameObject SoundBase = GameObject.Find("Sound");
        if (SoundBase != null) { SoundMgr = GameObject.Find("Sound").GetComponent<SoundManager>(); }
        else {
            SoundBase = (GameObject)Instantiate(Resources.Load("Prefab/Sound"));
            SoundBase.name = "Sound";
            SoundMgr = SoundBase.GetComponent<SoundManager>();
        }        
        SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.CastleBackGround, true, true);
        // Started by name, so StopCoroutine("EnvSound") can cancel it before its delay runs out.
        StartCoroutine("EnvSound");
    }

    IEnumerator EnvSound() {
        // Random.Range with floats can return any value from 10 to 20 seconds, both ends included.
        yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 20f));
        // The integer overload excludes the upper bound, so the result is 0, 1 or 2. Exactly one
        // of the three sounds plays, and then the coroutine ends without repeating.
        switch (UnityEngine.Random.Range(0, 3)) {
            case 0: SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.ClockSoundOnly, true, false);
                break;
            case 1: SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.CattleBell, true, false);
                break;
            case 2: SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.Scream, true, false);
                break;
        }
    }

    IEnumerator CamAnim() {
        Vector3 CamPos = AttachBase.player.transform.localPosition;
        CamPos.y = 0.47f;
        while (true) {
            // The player closes 10% of the remaining gap to the target height 0.47 every 0.01 s
            // and stops once within 2 units. A 2 second pause follows.
            AttachBase.player.transform.localPosition = Vector3.Lerp(AttachBase.player.transform.localPosition, CamPos, 0.1f);
            yield return new WaitForSeconds(0.01f);
            if (Vector3.Magnitude(CamPos - AttachBase.player.transform.localPosition) < 2) { break; }
        }        
        yield return new WaitForSeconds(2.0f);        
    }

}
