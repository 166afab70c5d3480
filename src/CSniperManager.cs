/*
 * Builds and runs the sniper mode. GameStart is called straight from Start. It replaces the
 * equipped guns with fixed weapon IDs, hides the gun's child objects and adds a scope view bound
 * to the player camera. It also hides several HUD elements and plays its own gun shot sound.
 * MapCreate attaches a timer-based or count-based sequence component according to
 * MasterData.RegenType.
 */
using System.Collections;
using HutongGames.PlayMaker;
using UnityEngine;

public class CSniperManager : CGameManagerBase {
    public CSniperView SniperView;
    protected override void Start() {
        // GameStart follows in this same Start call, so the scene is built without any delay.
        base.Start();
        //게임 시작        
        GameStart();
    }

    //게임 매니저 스타트 에서 시작으로 옮김
    protected override void GameStart() {
        CRootRespawnManager.Instance.RootMake();
        CZombieManager ZombieMgr = AttachBase.WorldBase.GetComponent<CZombieManager>();
        CUIController UiManager = AttachBase.WorldBase.GetComponent<CUIController>();
        CScreenController ScreenCtrlBase = AttachBase.WorldBase.GetComponent<CScreenController>();
        CBulletManager Bullet = AttachBase.WorldBase.GetComponent<CBulletManager>();
        CEffectManager Effect = AttachBase.WorldBase.GetComponent<CEffectManager>();
                
        // MapCreate and CharCreate need the respawn roots from RootMake. InGameUICreate comes
        // before DoMissionMsg, which looks up the mission banner in the UI.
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
        DoMissionMsg();
        System.GC.Collect();
        AttachBase.PlayerCamera.SetActive(true);
        ScreenCtrlBase.SetRect(90, -90, 55, -55);
    }    

    protected override void MapCreate() {
        base.MapCreate();
        // A RegenType matching neither case adds no sequence component.
        switch (MasterData.RegenType) {
            case CDefineManager.Spawn_Time:
                AttachBase.sequence.AddComponent<CSequenceTimer>();
                break;
            case CDefineManager.Spawn_Count:
                AttachBase.sequence.AddComponent<CSequenceCounting>();
                break;
        }
    }

    protected override void DoMissionMsg() {
        // This path is written out in full rather than built from CGameUIset.AnchorBaseName, as
        // the other lookups in this class are.
        InGameUIBase.FindChild("tk2dCamera/Anchor/MissionStartInui/MiddleCenter/0/Text").GetComponent<TextMesh>().text = MasterData.MissionName;
        InGameUIBase.FindChild("tk2dCamera/Anchor/MissionStartInui").gameObject.SetActive(true);
    }

    protected override void DoMissionStart() {
        GamePlay = CDefineManager.InGameStart;
        StageMissionCreate();
    }

    //무기 셋팅 구 CGunCreate
    protected override void InGameGunCreate() {
        //기본무기
        MasterData.Weapon1 = 109000;
        MasterData.Weapon2 = 0;
        Transform WeaponBase = AttachBase.Weapon.transform;
        
        // Weapon1 and Weapon2 were overwritten in MasterData just above, so this mode ignores the
        // player's equipped weapons and initialises slot 2 with ID 0.
        GunDataBase.DataBaseInit(MasterData.Weapon1, 1);
        GunDataBase.DataBaseInit(MasterData.Weapon2, 2);
        GunCreateBase.WeaponCreate(MasterData.Weapon1, ref WeaponBase);
        GunCreateBase.WeaponCreate(MasterData.Weapon2, ref WeaponBase);
                
        AttachBase.WorldBase.AddComponent<CBulletManager>();
        UseGun(false);

        // Once the current gun is selected, every child of its transform is deactivated. The shown
        // view then comes from the sniper scope rather than the gun model.
        int Count = GunCreateBase.CurrentGun().transform.childCount;
        for (int i = 0; i < Count; ++i) { GunCreateBase.CurrentGun().transform.GetChild(i).gameObject.SetActive(false); }
        base.InGameGunCreate();
    }


    public override void GunShotSound() {
        // This override always plays the same gun sound type, whatever gun is in use.
        SoundMgr.InGameSound((int)SoundManager.eGunSoundType.REHSoundType3, true, false);
    }

    protected override void InGameUICreate() {
        base.InGameUICreate();
        // The scope sprite is found under "Inui", activated, and given a CSniperView that is bound
        // to the player's camera.
        UiData.SniperView = GameObject.Find("Inui").transform.FindChild("tk2dCamera/Anchor/Mid_C_Anchor/sniperView").GetComponent<tk2dSprite>();
        UiData.SniperView.gameObject.SetActive(true);
        SniperView = UiData.SniperView.gameObject.AddComponent<CSniperView>();
        SniperView.SetCam(AttachBase.PlayerCamera.GetComponent<Camera>());
        // These HUD parts are hidden for this mode: info, reload, change, health, grenade, and the
        // upper right and upper centre anchors.
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Up_L_Anchor/info").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Low_R_Anchor/reload").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Low_R_Anchor/change").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Low_R_Anchor/health").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Low_R_Anchor/grenade").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Up_R_Anchor").gameObject.SetActive(false);
        InGameUIBase.FindChild(CGameUIset.AnchorBaseName + "Up_C_Anchor").gameObject.SetActive(false);
        // The headshot display is cached in UiHeadShot from the same "Inui" UI tree.
        UiHeadShot = GameObject.Find("Inui/tk2dCamera").transform.FindChild("Anchor/Mid_C_Anchor/headshot").GetComponent<CHeadShot>();
    }

    /*CScenario*/
    //캐릭터 생성
    void CharCreate() {
        // Only the player is placed here, at the respawn base's position and rotation. The camera
        // is reset separately in DoCamInit.
        AttachBase.player.transform.position = CRootRespawnManager.Instance.GetPlayerBase().position;
        AttachBase.player.transform.rotation = CRootRespawnManager.Instance.GetPlayerBase().rotation;
    }

    //카메라 셋팅
    void DoCamInit() {
        // The camera is reset to zero local position, unit scale and identity rotation relative to
        // its parent.
        AttachBase.PlayerCamera.transform.localPosition = new Vector3(0, 0, 0);
        AttachBase.PlayerCamera.transform.localScale = new Vector3(1, 1, 1);
        AttachBase.PlayerCamera.transform.localRotation = Quaternion.identity;
    }

    void SoundCreate() {
        GameObject SoundBase = GameObject.Find("Sound");
        // An existing "Sound" object is reused. A new one from the prefab is renamed so that a
        // later Find("Sound") locates it instead of a "(Clone)" name.
        if (SoundBase != null) { SoundMgr = GameObject.Find("Sound").GetComponent<SoundManager>(); }
        else {
            SoundBase = (GameObject)Instantiate(Resources.Load("Prefab/Sound"));
            SoundBase.name = "Sound";
            SoundMgr = SoundBase.GetComponent<SoundManager>();
        }
        SoundMgr.InGameSound((int)SoundManager.eInGameUiSoundType.CastleBackGround, true, true);
    }

    IEnumerator CamAnim() {
        Vector3 CamPos = AttachBase.player.transform.localPosition;
        CamPos.y = 0.47f;
        while (true) {
            // Each 0.01 s step covers 10% of the remaining gap to height 0.47. For example, a 9.53
            // unit gap falls below 2 after 15 steps, and a 2 second wait follows.
            AttachBase.player.transform.localPosition = Vector3.Lerp(AttachBase.player.transform.localPosition, CamPos, 0.1f);
            yield return new WaitForSeconds(0.01f);
            if (Vector3.Magnitude(CamPos - AttachBase.player.transform.localPosition) < 2) { break; }
        }
        yield return new WaitForSeconds(2.0f);
    }

}
