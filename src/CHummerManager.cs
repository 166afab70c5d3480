/*
 * Runs the vehicle-mounted variant of a mission. GameStart builds the sequence and UI, places the
 * player at the vehicle's marker and resets the camera, creates the gun, and binds the sound
 * manager. It then initializes the World components, turns on the player and UI cameras, and sets
 * the touch area. GamePlay keeps the base value of 1.
 */
using UnityEngine;

public class CHummerManager : CGameManagerBase
{
	protected override void Start()
	{
		base.Start();
	}

	protected override void GameStart()
	{
		// These locals hide the base fields of the same names and are read from World.
		CZombieManager ZombieMgr = AttachBase.WorldBase.GetComponent<CZombieManager>();
		CUIController UiController = AttachBase.WorldBase.GetComponent<CUIController>();
		CScreenController ScreenController = AttachBase.WorldBase.GetComponent<CScreenController>();
		CBulletManager BulletManager = AttachBase.WorldBase.GetComponent<CBulletManager>();
		
		MapCreate();
		InGameUICreate();
		CharCreate();
		DoCamInit();
		InGameGunCreate();
		SoundCreate();
		
		ZombieMgr.Init();
		UiController.Init();
		ScreenController.Init();
		BulletManager.Init();
		System.GC.Collect();
	
		// Deactivates the model's attach child once setup is done.
		GameObject.Find("attachPlayer/HummerModel/attach").SetActive(false);

		AttachBase.PlayerCamera.SetActive(true);
		Transform trcamera = InGameUIBase.FindChild("tk2dCamera");
		trcamera.GetComponent<Camera>().enabled = true;
		// Sets this mode's touch area, which differs from the helicopter's.
		ScreenController.SetRect(-90.0f, 90.0f, 55.0f, 55.0f);
	}

	protected override void MapCreate()
	{
		base.MapCreate();

		if (MasterData.RegenType == CDefineManager.Spawn_Time)
		{
			AttachBase.sequence.AddComponent<CSequenceTimer>();
		}
		else if (MasterData.RegenType == CDefineManager.Spawn_Count)
		{
			AttachBase.sequence.AddComponent<CSequenceCounting>();
		}
	}
	
	/// <summary>
	/// Does not call the base version: the UI root is set up the same way, but no UiData text
	/// fields are bound and no counts are written.
	/// </summary>
	protected override void InGameUICreate()
	{
		InGameUIBase = ResourcesData.InGameUI().transform;
		InGameUIBase.parent = AttachBase.WorldBase.transform;
		InGameUIBase.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);	
		InGameUIBase.name = "Inui";
		
		Transform trcamera = InGameUIBase.FindChild("tk2dCamera");
		// The UI camera stays off here; GameStart enables it after the Init calls.
		trcamera.GetComponent<Camera>().enabled = false;
	}

	private void CharCreate()
	{
		// Copies both position and rotation from the vehicle's playerPoint marker, so moving that
		// marker in the scene moves the spawn.
		Transform tr = AttachBase.attachPlayer.transform.FindChild("HummerModel/playerPoint");
		AttachBase.player.transform.position = tr.position;
		AttachBase.player.transform.eulerAngles = tr.eulerAngles;
 	}

	private void DoCamInit()
	{
		AttachBase.PlayerCamera.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		AttachBase.PlayerCamera.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		AttachBase.PlayerCamera.transform.localRotation = Quaternion.identity;
	}

	private void SoundCreate()
	{
		GameObject obj = GameObject.Find("Sound");		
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
