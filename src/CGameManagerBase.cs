/*
 * Runs a mission scene. Start resolves the fixed World hierarchy into AttachBase, fetches
 * components from the same GameObject, and turns MasterData's booster list into flags; map, UI and
 * gun setup are virtual hooks that each subclass calls from its own GameStart. During play, public
 * handlers forward gun actions to GunCreateBase, and spend grenades and health kits while logging
 * each use in UseItemList. When a mission ends, MissionFail or MissionSuccess shows the result
 * panel under InGameUIBase, waits, and then SendServerResultData packs kills, ammo, used items,
 * boosters and drops into MasterData.MissionData. The handlers depend on references that Start and
 * the subclass setup assign, so those must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CGameManagerBase : MonoBehaviour 
{
	/// ***************************************
	/// Game Object In Hierarchy 프리팹인 contents를 포함한 virtual gameobject
	/// ***************************************
	public struct CAttachBase
	{
		/// <summary>
		/// Start fills every field by name lookup. All fields except WorldBase and SoundBase are
		/// reached from World, so the fields follow the scene path: WeaponCamera, for example, is
		/// World/attachPlayer/player/PlayerWeapon/PlayerCamera/WeaponCamera.
		/// </summary>
		public GameObject WorldBase;
		public GameObject SoundBase;
		public GameObject dynamicObject;
		public GameObject zombieBase;
		public GameObject buffer;
		public GameObject staticObject;
		public GameObject effect;
		public GameObject attachPlayer;	
		public GameObject player;
		public GameObject PlayerWeapon;
		public GameObject PlayerCamera;
		public GameObject WeaponCamera;
		public GameObject Weapon;
		public GameObject preLoad;							// 로딩 준비
		public GameObject sequence;
	}
	/// <summary>
	/// A struct held in a field, so writes such as AttachBase.player = ... update the manager's own
	/// copy. A local copy of AttachBase that is then changed would not affect the manager.
	/// </summary>
	public CAttachBase AttachBase;


	/// <summary>
	/// GetUIData returns a copy of this struct, but the component references inside it still point
	/// at the same scene objects.
	/// </summary>
	public struct CUIData
	{
		public tk2dTextMesh GunGetText;
		public TextMesh BulletCountText;
		public TextMesh GrenadeText;
		public TextMesh HealthBoxText;
		public tk2dSprite SniperView;
	}

	public struct CZombieData
	{
		public GameObject zombie;
	}

	/// ***************************************
	/// 사용 아이템 구조체
	/// ***************************************
	public class CUseItemInfo
	{
		/// <summary>
		/// SetUseItem keeps one entry per distinct itemID and adds to count instead of adding a
		/// duplicate.
		/// </summary>
		public int itemID = 0;
		public int count = 0;
	}


	// 각 Game에 Item Drop 해줘야함
	protected int GetItemDropCount = 0;

	// 부스터 사용 관련
	public bool bBoosterItem_Bullet;
	/// <summary>
	/// These flags start false and are set only in Start, from MasterData's booster list; nothing
	/// in this class clears them.
	/// </summary>
	public bool bBoosterItem_Reload;
	public bool bBossterItem_50PerDamage;
	public bool bBossterItem_DoubleMoney;
	public bool bBossterItem_DoubleCritical;

	/// <summary>
	/// Both sound methods overwrite this field, GunShotSound from an equipped slot and
	/// GunReloadSound from GunData().Id, so its value is whichever of them ran last.
	/// </summary>
	public int GunModel;
	public int GunType;
	public bool bPlayerDeath;
	public string PointBaseName;
	public SoundManager SoundMgr;

	/*************** 0:None, 1:Ground, 2:Heli ***************/
	public int GamePlay;

	// UI
	protected Transform InGameUIBase;
	protected Camera DefaultCamera;
    protected CResources ResourcesData;
    protected CGunDataBase GunDataBase;

	// 게임에서 필요한 전역의 클래스를 가져와서 참조함
	protected CGunBase GunBase;
	protected CGunCreateableBase GunCreateBase;
	protected CZombieManager ZombieMgr;
	protected CSeqModeType SeqMode;
	protected CDestructionObjects DestructionObjs;
	protected CWarningAlpha CWarning;
	protected CUIController UiController;

	/************
	* UI
	*************/
	// Datas
	protected CUIData UiData;
	public CUIBuyBulletMsg UiBuyBulletMsg;
	public CHeadShot UiHeadShot;
	public CHealthBase UiHealthType;
	public CDamageBase UiDamageEffect;
    public CUIItemDrop UiItemDrop;                              // 게임 각 Manager에 의해 Item Drop하게됨
	public CUIGetMoney UiGetMoney;
	public CReEffectPlay ReEffect;								// Particle 효과
	
	// 사용한 아이템 리스트
	protected List<CUseItemInfo>	UseItemList = new List<CUseItemInfo>();

	/// <summary>
	/// Asks GunCreateBase for the current weapon type and passes it by ref to GetGunData, which
	/// returns the data record for that type.
	/// </summary>
	public CGunDataBase.CInfo GunData()
	{
		int iGunType = GunCreateBase.WeaponType();							
		return GunDataBase.GetGunData(ref iGunType);
	}

	/// <summary>
	/// Merges uses by ID. For example, two grenade throws call SetUseItem(700003, 1) twice and
	/// leave one entry with count 2, which SendServerResultData later copies into the result array.
	/// </summary>
	public void SetUseItem(int itemID, int count)
	{
		CUseItemInfo item = UseItemList.Find(obj => obj.itemID == itemID);
		if (item == null)
		{
			CUseItemInfo newItem = new CUseItemInfo();
			newItem.itemID = itemID;
			newItem.count += count;

			UseItemList.Add(newItem);
		}

		else
		{
			item.count += count;
		}
	}
		
	public Transform GetInGameUIBase()
	{
		return InGameUIBase;
	}
	
	/// <summary>
	/// Returns a copy of the struct, so assigning to fields of the returned value does not change
	/// UiData.
	/// </summary>
	public CUIData GetUIData()
	{
		return UiData;
	}
	
	public CHeadShot GetDamageUIData()
	{
		return UiHeadShot;
	}

	public CHealthBase GetPlayerHealth()
	{
		return UiHealthType;
	}

	public CDamageBase GetPlayerDamage()
	{
		return UiDamageEffect;
	}

    public CUIGetMoney GetMoneyUI()                                         
	{
		return UiGetMoney;
	}

    public CDestructionObjects GetDestruction()
    {
        return DestructionObjs;
    }

    public CWarningAlpha GetWarning()
    {
        return CWarning;
    }
   

    /*************** create InGame ui ***************/
    protected virtual void InGameUICreate()
    {
		// The UI root is parented under World and raised 1000 units on Y. MissionFail and
		// MissionSuccess later look up their result panel as a child of this transform.
		InGameUIBase = ResourcesData.InGameUI().transform;
		InGameUIBase.parent = AttachBase.WorldBase.transform;
		InGameUIBase.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		InGameUIBase.name = "Inui";

		Transform trcamera = InGameUIBase.FindChild("tk2dCamera");
		trcamera.GetComponent<Camera>().enabled = true;

		// GameObject.Find with a path searches active objects across the scene. If any of these
		// paths is missing or inactive, Find returns null and the GetComponent call throws.
		UiData.BulletCountText = GameObject.Find("Up_R_Anchor/bullet/bulletText").GetComponent<TextMesh>();
		UiData.GrenadeText = GameObject.Find("Low_R_Anchor/grenade/grenadebg/grenadeText").GetComponent<TextMesh>();
		UiData.HealthBoxText = GameObject.Find("Low_R_Anchor/health/healthbg/healthText").GetComponent<TextMesh>();
		 

		// Shows the starting counts from MasterData; DoGrenade and DoHealth rewrite these texts
		// after each decrement.
		UiData.GrenadeText.text = MasterData.FromToUserDataInfo.Grenade.ToString();
		UiData.HealthBoxText.text = MasterData.FromToUserDataInfo.HealthBox.ToString();
	}

    /*************** create InGame gun ***************/
    protected virtual void InGameGunCreate()                                    // Weapon의 Camera Depth 
	{
		// A lower depth makes this camera render before cameras with a higher depth.
		AttachBase.WeaponCamera.GetComponent<Camera>().depth =  -1;	// -1로 지정
	}

	public virtual void GunShotSound()
    {
        // Weapon type 0 reads equipped slot 0 and type 1 reads slot 1. Any other type leaves
        // GunModel as it was, so the previous model's sound plays.
        if (GunCreateBase.WeaponType() == 0)                                    /* Function KEY 의 값, 0은 Right, 1은 Left*/
        {
			GunModel = MasterData.FromToUserDataInfo.EquippedWeapon[0];			// Gun Number Left / Right 
		}
		else if (GunCreateBase.WeaponType() == 1)
		{
			GunModel = MasterData.FromToUserDataInfo.EquippedWeapon[1];		
		}

        // Several model IDs share one sound. 101600 goes to GEMM134Gun instead of InGameSound, and
        // IDs with no case play nothing.
        switch (GunModel)
        {
            case 100100:
                SoundMgr.InGameSound(CDefineManager.SD_inBarret50, true, false);         
                break;
            case 101000:
                SoundMgr.InGameSound(CDefineManager.SD_inSPAS12_Shot, true, false);                      
                break;
            case 100800:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Shot, true, false);                     
                break;
            case 101100:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Shot, true, false);                      
                break;
            case 101200:
                SoundMgr.InGameSound(CDefineManager.SD_inMK18_Shot, true, false);                      
                break;
            case 100500:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Shot, true, false);                      
                break;
            case 100900:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Shot, true, false);                       
                break;
            case 101400:
                SoundMgr.InGameSound(CDefineManager.SD_inHK416_Shot, true, false);                     
                break;
            case 101600:
                SoundMgr.GEMM134Gun(true);                    
                break;
            case 101300:
                SoundMgr.InGameSound(CDefineManager.SD_inHeavy_Shot, true, false);                      
                break;
            case 101500:
                SoundMgr.InGameSound(CDefineManager.SD_inM110_Shot, true, false);                      
                break;
            case 100700:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Shot, true, false);                     
                break;
            case 100300:
                SoundMgr.InGameSound(CDefineManager.SD_inM4_Shot, true, false);                     
                break;
            case 100400:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Shot, true, false);                    
                break;
            case 100600:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Shot, true, false);                      
                break;
            case 100200:
                SoundMgr.InGameSound(CDefineManager.SD_inPistol, true, false);                      
                break;
            case 101700:
                SoundMgr.InGameSound(CDefineManager.SD_inPistol, true, false);                     
                break;
            case 109000:
                SoundMgr.InGameSound(CDefineManager.SD_inM120, true, false);                      
                break;
        }
    }

    /// <summary>
    /// Model IDs with no case play no reload sound.
    /// </summary>
    public void GunReloadSound()
    {
        // The gun in use (the sniper mission's own gun is not in the equipped slots).
        GunModel = GunData().Id;

        switch (GunModel)
        {
            case 100100:
                SoundMgr.InGameSound(CDefineManager.SD_inPistol_Reload, true, false);                      
                break;
			case 100200:
				SoundMgr.InGameSound(CDefineManager.SD_inPistol_Reload, true, false);      
				break;
			case 101000:
                SoundMgr.InGameSound(CDefineManager.SD_inSPAS12_Reload, true, false);                      
                break;
            case 100800:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Reload, true, false);                       
                break;
            case 101100:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Reload, true, false);                       
                break;
            case 101200:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 100500:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Reload, true, false);                       
                break;
            case 100900:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Reload, true, false);                       
                break;
            case 101400:
                SoundMgr.InGameSound(CDefineManager.SD_inAk_Reload, true, false);                       
                break;
            case 101600:
                SoundMgr.InGameSound(CDefineManager.SD_inGEMM134_Reload, true, false);                      
                break;
            case 101300:
                SoundMgr.InGameSound(CDefineManager.SD_inM602_Reload, true, false);                      
                break;
            case 101500:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 100700:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 100300:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 100400:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 100600:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
            case 101700:
                SoundMgr.InGameSound(CDefineManager.SD_inPistol_Reload, true, false);                      
                break;
            case 109000:
                SoundMgr.InGameSound(CDefineManager.SD_inM16_Reload, true, false);                      
                break;
        }
    }

	// 이펙트 연결
	public void Effect_Right()
	{
		// Both effect calls are passed straight through to GunCreateBase.
		GunCreateBase.Effect_Right();
	}

	public void Effect_Left()
	{
		GunCreateBase.Effect_Left();
	}

	// 총 사용
	public void UseGun(bool bChange)			
	{
		// UseGun and the Do* gun methods below only forward to GunCreateBase or to the gun entry
		// that GetGunList returns, so they act on whichever gun that reports.
		GunCreateBase.UseGun(bChange);
	}

	public void SetGunEnable(bool bEnable)		
	{
		GunCreateBase.GetGunList().gun.SetActive(bEnable);
	}

	public void DoGoReload()
	{
		GunCreateBase.GetGunList().gunComponent.DoCanReLoad();
	}

	public void DoGoChange()
	{
		GunCreateBase.GetGunList().gunComponent.DoCanChange();
	}

	public bool DoNoneReloading()
	{
		// Returns the current gun's bFireStop flag as it stands.
		return GunCreateBase.GetGunList().gunComponent.bFireStop;
	}

	public void DoGoFire()
	{
		GunCreateBase.GetGunList().gunComponent.DoFire();
	}

	public void DoGoFireStop()
	{
		GunCreateBase.GetGunList().gunComponent.DoStopFire();
	}

	public void DoBullBuy()
	{
		GunCreateBase.GetGunList().gunComponent.BuyBullet();
	}

	public void DoGrenade()
	{
		// An ended round (GamePlay INGAME_END, 3) blocks grenades, health kits and the buy-bullet message.
		if (GamePlay == (int)E_GAMESTATE.INGAME_END)
			return;

		// With no grenades left the call does nothing, so the count never goes below zero here.
		if (MasterData.FromToUserDataInfo.Grenade <= 0)
			return;

		// The use is recorded and the count decremented before the grenade is fetched and thrown,
		// so every throw that passes the checks is counted exactly once.
		SetUseItem(700003, 1);

		MasterData.FromToUserDataInfo.Grenade--;
		UiData.GrenadeText.text = MasterData.FromToUserDataInfo.Grenade.ToString();

        // The object comes from ResourcesData, is activated, and is parented under the effect
        // node.
        GameObject obj = ResourcesData.GetGrenade();
		obj.SetActive(true);									// 수류탄 꺼냄
		obj.transform.parent = AttachBase.effect.transform;

        // TransformDirection turns the camera's local forward into a world-space aim direction.
        // The start point is the player's position moved 1 unit along world Z, not along the aim.
        Vector3 direction = AttachBase.PlayerCamera.transform.TransformDirection(Vector3.forward);
		Vector3 position = AttachBase.player.transform.position;

		position.z -= 1;

		// A new CGrenade component is added to the fetched object on every throw, and Throw starts
		// it from the computed point and direction.
		obj.AddComponent<CGrenade>().Throw(position, direction);					            
	}

	public void DoHealth()
	{
		if (GamePlay == (int)E_GAMESTATE.INGAME_END)
			return;

		// The kit is spent only after all three checks pass, so pressing the button at full health
		// costs nothing.
		if (MasterData.FromToUserDataInfo.HealthBox <= 0)
			return;

		// 체력을 MAX로 채워주기때문에 hp매니저에 MAX인지 확인해야함
		if (UiHealthType.IsHealthMax())
			return;

		SetUseItem(700004, 1);

		MasterData.FromToUserDataInfo.HealthBox--;
		UiData.HealthBoxText.text = MasterData.FromToUserDataInfo.HealthBox.ToString();

		UiHealthType.DoHealthBox();
	}

	public void DoBuyBulletMsg()
	{
		if (GamePlay == (int)E_GAMESTATE.INGAME_END)
			return;
		UiBuyBulletMsg.DoMsg();
	}

    protected virtual void MapCreate()
	{
	}

	protected virtual void StageMissionCreate()
    {
        // This is the only place SeqMode is assigned; MissionFail and MissionSuccess disable it
        // through SeqMode.enabled.
        SeqMode = AttachBase.sequence.AddComponent<CSeqModeType>();
    }
	
	protected virtual void Start()
	{
		// GameObject.Find finds only active objects. Each transform.Find below returns null when a
		// name is missing, so the .gameObject that follows throws. Parents are resolved before
		// their children because each lookup starts from the previous result.
		AttachBase.WorldBase = GameObject.Find("World");
		AttachBase.SoundBase = GameObject.Find("sound");
		AttachBase.dynamicObject = AttachBase.WorldBase.transform.Find("dynamicObject").gameObject;
		AttachBase.zombieBase	 = AttachBase.dynamicObject.transform.Find("zombieBase").gameObject;
		AttachBase.buffer = AttachBase.zombieBase.transform.Find("buffer").gameObject;
		AttachBase.staticObject = AttachBase.WorldBase.transform.Find("staticObject").gameObject;
		AttachBase.effect = AttachBase.WorldBase.transform.Find("effect").gameObject;
		AttachBase.attachPlayer = AttachBase.WorldBase.transform.Find("attachPlayer").gameObject;
		AttachBase.player = AttachBase.attachPlayer.transform.Find("player").gameObject;
		AttachBase.PlayerWeapon = AttachBase.player.transform.Find("PlayerWeapon").gameObject;
		AttachBase.PlayerCamera = AttachBase.PlayerWeapon.transform.Find("PlayerCamera").gameObject;
		AttachBase.WeaponCamera = AttachBase.PlayerCamera.transform.Find("WeaponCamera").gameObject;
		AttachBase.Weapon = AttachBase.PlayerCamera.transform.Find("Weapon").gameObject;
        AttachBase.preLoad = AttachBase.WorldBase.transform.Find("preLoad").gameObject;				//  Prefab
		AttachBase.sequence = AttachBase.WorldBase.transform.Find("sequence").gameObject;
		
		// 해당 컴포넌트 참조
		UiController = GetComponent<CUIController>();
        // These components are read from the GameObject this manager sits on, not from World.
        ResourcesData = GetComponent<CResources>();
        ZombieMgr = GetComponent<CZombieManager>();
		ReEffect = GetComponent<CReEffectPlay>();
		
		// 총 셋팅
		GunCreateBase = new CGunCreateableBase();
        // The gun helpers are created with new here, not found in the scene.
        GunDataBase = new CGunDataBase();
        
		// Ground play is the default; the helicopter manager's MapCreate changes it to 2.
		GamePlay = 1;							// 1 : grounde play, 2 : Hei~

		// 부스터 연산수
		for (int i = 0, icount = MasterData.FromToUserDataInfo.UseBoosterItem.Count; i < icount; ++i)
		{
			// Each listed booster ID sets one flag. Unlisted IDs are ignored, and a repeated ID
			// just sets the same flag again.
			switch (MasterData.FromToUserDataInfo.UseBoosterItem[i])
			{
				case 700005:
					bBoosterItem_Bullet = true;
					break;
			
				case 700006:
					bBoosterItem_Reload = true;
					break;

				case 700007:
					bBossterItem_50PerDamage = true;
					break;

				case 700008:
					bBossterItem_DoubleMoney = true;
					break;

				case 700009:
					bBossterItem_DoubleCritical = true;
					break;
			}
		}
			
		// Recording starts only when MasterData enables it.
		if (MasterData.EveryPlayEnable)
		{
			EveryplayControll.StartRecording();
		}
	}

	/// ***************************************
	/// 게임시작함수
	/// ***************************************
	protected virtual void GameStart()
	{
	}

	/// ***************************************
	/// 미션 시작 컷씬
	/// ***************************************
	protected virtual void DoMissionMsg()
	{
	}

	/// ***************************************
	/// Do Start
	/// ***************************************
	protected virtual void DoMissionStart()
	{
	}

	/// ***************************************
	/// 박스를 생성
	/// ***************************************
	protected virtual void BoomObjectsMake()
	{
	}


	/// ***************************************
	/// Item Drop
	/// Game 마다 각 Manager 에 의해 큐 지점을 가짐
	/// ***************************************
    public void DoItemDrop(int value)
	{
		// Once GetItemDropCount reaches the number of drops UiItemDrop reports, every later call
		// returns at once, with no sound.
		if(UiItemDrop.GetCount() == GetItemDropCount)
			return;

        // Random.Range with int bounds returns 0 to 9, so cases 1 and 7 play the voice line on
        // about 2 calls in 10, whether or not a drop follows.
        switch (Random.Range(0, 10))                    // sound
        {
            case 1:
                SoundMgr.InGameSound(CDefineManager.SD_inTalk_Great, true, false);
                break;

            case 7:
				SoundMgr.InGameSound(CDefineManager.SD_inTalk_Great, true, false);
                break;
        }
        // Drops fire in order, and only on an exact match with the next start point. For start
        // points [10, 25], value 10 plays the first drop and moves the index to 1; after that only
        // 25 plays the second drop. A value of 10 a second time does nothing.
        if (UiItemDrop.GetItemDropStartPoint[GetItemDropCount] == value)           // Item Drop
		{
			UiItemDrop.gameObject.SetActive(true);
			UiItemDrop.Play();
			GetItemDropCount++;
		}
	}
	
	/// ***************************************
	/// Mission Failed
	/// ***************************************
	public IEnumerator MissionFail()
	{
		// Must be run with StartCoroutine. The sequence object is switched off at once, before the
		// 2-second wait.
		GameObject.Find("World/sequence").SetActive(false);
		// MissionIndex 0 is later copied into MissionData.Clear, where MissionSuccess sets 1.
		MasterData.MissionIndex = 0;
		MasterData.MissionStats = StringData.instace.GetMissionString().FailStats;
        Transform result = InGameUIBase.Find("MissionResultInui");

        result.gameObject.SetActive(true);
        result.GetComponent<CUIInMissionResult>().SetMissionStats(ref MasterData.MissionStats);
		
		yield return new WaitForSeconds(2.0f);

        // Results are packed first, then the sequence, zombies and sounds are stopped.
        SendServerResultData();
        SeqMode.enabled = false;
        ZombieMgr.OnWaiting();
        SoundMgr.InGameSoundAllStop();
	}


	/// ***************************************
	/// Mission Success
	/// ***************************************
	public virtual IEnumerator MissionSuccess()
	{
		// Unlike MissionFail, this leaves the World/sequence object active and waits 5 seconds
		// before packing results.
		MasterData.MissionIndex = 1;
		MasterData.MissionStats = StringData.instace.GetMissionString().SuccessStats;
        Transform result = InGameUIBase.Find("MissionResultInui");
        result.gameObject.SetActive(true);
        result.GetComponent<CUIInMissionResult>().SetMissionStats(ref MasterData.MissionStats);
		
		yield return new WaitForSeconds(5.0f);
		
		SendServerResultData();
        SeqMode.enabled = false;
        ZombieMgr.OnWaiting();
        SoundMgr.InGameSoundAllStop();

        // Game types 1 and 2 make the same quest call; any other game type makes none.
        switch (MasterData.MissionTable.GameType)
        {
            // ground
            case 1:
                {
                    LobbyMissionManager.SetQuestCounting(350000, 0);        // 임무 완료 (1회)
                }
                break;

            // heli
            case 2:
                {
                    LobbyMissionManager.SetQuestCounting(350000, 0);        // 임무 완료 (1회)
                }
                break;
        }
	}
	
	protected virtual void SendServerResultData()
	{
		// For example, stage selection 0 gives MissionID 1. Clear is whatever MissionIndex the
		// calling coroutine set.
		MasterData.MissionData.MissionID = MasterData.LobbySelectStageNum + 1;
		MasterData.MissionData.ZombieKill = ZombieMgr.GetKillCount();
		MasterData.MissionData.HighKill = 0;
		MasterData.MissionData.BossKill = 0;
		MasterData.MissionData.HeadShot = MasterData.ZombieHeadShotSave;
		MasterData.MissionData.Score = 0;
		MasterData.MissionData.Clear = MasterData.MissionIndex;

		// ground
		if (MasterData.MissionTable.GameType == 1)
		{
			// Weapon ammo and item usage are filled only for game type 1. A slot value of 0 counts
			// as empty, and that side's ammo fields are left unchanged.
			if (MasterData.FromToUserDataInfo.EquippedWeapon[0] != 0)
			{
				MasterData.MissionData.WeaponR.Bullet = GunCreateBase.GetGunListInfo(0).gunComponent.GetBulletCount();
				MasterData.MissionData.WeaponR.TotalBullet = GunCreateBase.GetGunListInfo(0).gunComponent.GetBulletUse();
			}

			if (MasterData.FromToUserDataInfo.EquippedWeapon[1] != 0)
			{
				MasterData.MissionData.WeaponL.Bullet = GunCreateBase.GetGunListInfo(1).gunComponent.GetBulletCount();
				MasterData.MissionData.WeaponL.TotalBullet = GunCreateBase.GetGunListInfo(1).gunComponent.GetBulletUse();
			}

			MasterData.MissionData.BuyMagazineR = 0;
			MasterData.MissionData.BuyMagazineL = 0;
			MasterData.MissionData.BuyEmergency = 0;

			int count = UseItemList.Count;
			int boosterCount = MasterData.FromToUserDataInfo.UseBoosterItem.Count;
			// Used items come first and boosters follow, each booster with count 1. For example, 2
			// used items and 1 booster give an array of length 3 with the booster at index 2.
			MasterData.MissionData.UseItemList = new ServerDataItem[count + boosterCount];

			for (int i = 0; i < UseItemList.Count; ++i)
			{
				MasterData.MissionData.UseItemList[i].ItemID = UseItemList[i].itemID;
				MasterData.MissionData.UseItemList[i].Count = UseItemList[i].count;
			}

			for (int i = 0; i < boosterCount; ++i )
			{
				MasterData.MissionData.UseItemList[count + i].ItemID = MasterData.FromToUserDataInfo.UseBoosterItem[i];
				MasterData.MissionData.UseItemList[count + i].Count = 1;
			}
		}

		// Drop IDs are copied for every game type, not just ground.
		int DropItemCount = MasterData.FromToUserDataInfo.DropItemID.Count;
		MasterData.MissionData.DropItemList = new int[DropItemCount];

		for (int i = 0; i < DropItemCount; ++i)
		{
			MasterData.MissionData.DropItemList[i] = MasterData.FromToUserDataInfo.DropItemID[i];
		}

		// Set last, after all MissionData fields are written.
		MasterData.GameClearChecked = true;
	}
	
	/// <summary>
	/// Depth-first, pre-order search that includes target itself. It returns the first transform
	/// named name, or null when nothing in the subtree matches; the recursion goes as deep as the
	/// hierarchy.
	/// </summary>
	public static Transform Search(Transform target, string name)
	{
		// 발견하면 위치정보 return
		if (target.name == name) 
			return target;
		
		for(int i=0; i<target.childCount; ++i)
		{
			Transform found = Search(target.GetChild(i), name);
			if (found != null) 
				return found;
		}
		
		return null;
	}

}
