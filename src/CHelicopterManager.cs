/*
 * Runs the helicopter variant of a mission. Start does the base setup, binds the sound manager and
 * plays the helicopter sound, then schedules GameStart 9.5 seconds later. GameStart builds the map
 * and sequence, places the player and camera, creates the gun and UI, and initializes the World
 * components. It then turns the player camera back on and shows the helicopter model; this
 * override is the one that sets GamePlay to 2.
 */
using UnityEngine;

public class CHelicopterManager : CGameManagerBase
{

	/// ***************************************
	/// Game Process Sequence..
	/// ***************************************
	protected override void Start()
	{
		base.Start();

		SoundCreate();
		SoundMgr.InGameSound(CDefineManager.SD_inHelicopter, true, false);
		// Invoke finds the method by its name string, so renaming GameStart breaks this call
		// without a compile error.
		Invoke("GameStart", 9.5f);									// 9.5초 뒤에 GameStart
	}

	protected override void GameStart()								// InvoKe 통하여 실행됨
	{
		// 기존의 Camera 지우기
		GameObject.Find("Main Camera").SetActive(false);
		CRootRespawnManager.Instance.RootMake();
		// These locals hide the base fields of the same names and are read from World, not from
		// this GameObject.
		CZombieManager ZombieMgr = AttachBase.WorldBase.GetComponent<CZombieManager>();		// 참조를 넣고
		CUIController UiController = AttachBase.WorldBase.GetComponent<CUIController>();	// 참조를 넣고
		CScreenController ScreenController = AttachBase.WorldBase.GetComponent<CScreenController>();	// 참조를 넣고
		CBulletManager BulletManager = AttachBase.WorldBase.GetComponent<CBulletManager>();	// 참조를 넣고

		// MapCreate turns the player camera off, and it stays off through setup until the
		// SetActive(true) below.
		MapCreate();
		CharCreate();
		DoCamInit();
		InGameGunCreate();
		InGameUICreate();

		ZombieMgr.Init();												// init..
		UiController.Init();
		ScreenController.Init();
		BulletManager.Init();
		System.GC.Collect();

		AttachBase.PlayerCamera.SetActive(true);						// 캐릭터 등장
		SoundMgr.InGameSound(CDefineManager.SD_inHelicopterloop, true, true);
		// The base InGameUICreate already enabled this camera; it is enabled again here.
		Transform trcamera = InGameUIBase.FindChild("tk2dCamera");		// search child
		trcamera.GetComponent<Camera>().enabled = true;

		// 헬기를 그림
		GameObject.Find("attachPlayer/player").transform.FindChild("HelicopterModel").gameObject.SetActive(true);
		// 터치
		ScreenController.SetRect(20.0f, -120.0f, 10.0f, -55.0f);		// 화면 Touch size 
	}

	protected override void MapCreate()
	{
		base.MapCreate();

		// GamePlay 2 replaces the 1 that the base Start set.
		AttachBase.PlayerCamera.SetActive(false);	// 카메라  Off
		GamePlay = 2;								// 1 : 그라운드, 2 : 헬기	

		// case 1uses Timer or some condition that progress time
		// case 2uses count enemy number
		if (MasterData.RegenType == CDefineManager.Spawn_Time)				// 타입 두개가 있음
		{
			// The component added depends on RegenType; any other value adds neither.
			AttachBase.sequence.AddComponent<CSequenceTimer>();
		}
		else if (MasterData.RegenType == CDefineManager.Spawn_Count)
		{
			AttachBase.sequence.AddComponent<CSequenceCounting>();
		}		
	}

	protected override void InGameUICreate()
	{
		base.InGameUICreate();

		// Hides the health, grenade and player HP widgets that the base UI creates.
		InGameUIBase.FindChild(CGameUIset.AnchorBaseName + @"Low_R_Anchor/health").gameObject.SetActive(false);
		InGameUIBase.FindChild(CGameUIset.AnchorBaseName + @"Low_R_Anchor/grenade").gameObject.SetActive(false);
		InGameUIBase.FindChild(CGameUIset.AnchorBaseName + @"Up_C_Anchor/playerHp").gameObject.SetActive(false);
		// Replaces the base binding from Up_R_Anchor with the bullet text under Low_R_Anchor.
		UiData.BulletCountText = GameObject.Find ("Low_R_Anchor/bullet/bulletText").GetComponent<TextMesh>();		// search child
	}

	/////////////////////////////////////////////////////////////////////////////////

	private void CharCreate()
	{
		// The player is placed at a fixed world position, facing -180 degrees about Y.
		AttachBase.player.transform.position = new Vector3(52.0f, 60.5f, 100.0f);
		AttachBase.player.transform.eulerAngles = new Vector3(0.0f, -180.0f, 0.0f);
	}

	private void DoCamInit()
	{
		// Resets the camera's local transform so it sits exactly at PlayerWeapon's origin.
		AttachBase.PlayerCamera.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		AttachBase.PlayerCamera.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		AttachBase.PlayerCamera.transform.localRotation = Quaternion.identity;
	}

	private void SoundCreate()
	{
		GameObject obj = GameObject.Find("Sound");
		// An existing object named Sound is reused. Otherwise the prefab is instantiated and
		// renamed Sound, so later lookups by that name find it.
		if (obj != null)								// 싱글톤임 소리가 연결됨(전환화면시 소리가 안끝킴)
		{
			SoundMgr = GameObject.Find("Sound").GetComponent<SoundManager>();
		}
		else
		{
			obj = (GameObject) Instantiate(Resources.Load("Prefab/Sound"));
			obj.name = "Sound";
			SoundMgr = obj.GetComponent<SoundManager>();
		}
	}
}
