/*
 * Fires one hitscan shot per GetHit call and animates the weapon kick that follows. Init must run
 * first: it looks up the managers on the "World" object and caches the weapon, the camera and the
 * weapon's resting local position. GetHit casts a ray from the camera with a random spread.
 * Monster hits go to the zombie manager with a damage factor for each body part, and hits on
 * layers 12–14 go to the decal pool. Each shot widens triggerTime and pushes the weapon back, and
 * Update then lets triggerTime decay and slides the weapon home.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CBulletManager : MonoBehaviour
{
	//ゾンビワーキング
	private GameObject ZombieBuffer;
	private CZombieManager ZombieMgr;
	//ゲームマネージャー
	private CGameManagerBase GameMgr;
	//リソース
	private CResources CRes;
	private RaycastHit Hit;
	private Vector3 UpVec;
	//field
	private Quaternion PlayerQ;

	//RayLayer
	private int Layermask;
	private Transform EffectBase;
	private GameObject DecalEffectBuf;
	private CGunDataBase.CInfo Guninfo;

	/// <summary>
	/// Scales the aim spread in GetHit; GunKick raises it on each shot and ReCamKick lerps it back
	/// toward 0.00125 every frame.
	/// </summary>
	public float triggerTime = 0.05f;
	/// <summary>
	/// True while the weapon is displaced. Update is harmless before Init because this starts false
	/// and the weapon is only touched while it is set.
	/// </summary>
	private bool ShotEnable = false;

	private bool GrenadeEnable = false;
	private bool SniperEnable = false;
	private Vector3 Min;
	private Vector3 Max;

	TweenRotation rot;

	private float WeightTime = 50.0f;

	private Vector3 PlayerSavePos;

	private CScreenController ScreenContrlMgr;
	private Camera PlayerCamera;
	private Transform PlayerWeapon;
	private Transform Player;

	private Vector3 pos;
	private Vector3 back;

	private int Layer = -1;

	private void Awake()
	{

	}

	public void Init()
	{
		GameMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
		ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();

		ScreenContrlMgr = GameObject.Find("World").GetComponent<CScreenController>();

		CRes = GameObject.Find("World").GetComponent<CResources>();

		ZombieBuffer = GameMgr.AttachBase.buffer;

		EffectBase = GameMgr.AttachBase.effect.transform;
		Guninfo = GameMgr.GunData();

		PlayerWeapon = GameMgr.AttachBase.PlayerWeapon.transform;
		PlayerCamera = GameMgr.AttachBase.PlayerCamera.GetComponent<Camera>();

		PlayerSavePos = PlayerWeapon.transform.localPosition;
		// -1 has every bit set, so subtracting the ZombieDeath bit clears only that bit: the ray
		// tests every layer except ZombieDeath.
		Layermask = -1 - (1 << LayerMask.NameToLayer("ZombieDeath"));

	}

	//殴ったときのロジック
	//地形ならEmit
	//空欄なら空振り
	//Zombieならダメージ
	//hitするときは、座標を入れて置く
	public bool GetHit(ref Transform startPos)
	{
		// Example: Range 100 with triggerTime 0.05 gives Spread 0.05, so the aim leans up to about
		// ±0.05 sideways and vertically per unit forward.
		float Spread = GameMgr.GunData().Range * 0.01f * triggerTime;
		Vector3 AimDir;
		// Aim is camera forward plus a random x and y offset of up to plus or minus Spread.
		AimDir = PlayerCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-Spread, Spread), UnityEngine.Random.Range(-Spread, Spread), 1.0f));

		Vector3 StartPos = PlayerCamera.transform.position;
		// The kick runs before the raycast, but the spread is already computed, so the raised
		// triggerTime only widens the next shot.
		GunKick(ref GameMgr.GunData().Weight);


		if (Physics.Raycast(StartPos, AimDir, out Hit, 10000.0f, Layermask))
		{
			Vector3 HitPos = Hit.point;
			// Rotation that turns world up onto the surface normal; it is passed both to the
			// damage call and to the decal.
			Quaternion HitRot = Quaternion.FromToRotation(Vector3.up, Hit.normal);
			Layer = Hit.collider.gameObject.layer;

			Debug.DrawLine(StartPos, HitPos, new Color(1, 0, 0));

			// Damage is a base factor times gun Power: head 30, forearm 25, arm 20, body 15, thigh
			// and calf 5. For example, Power 2 on "HeadColl" gives 60. A collider with any other
			// name on this layer takes no damage.
			if (Layer == (int)E_COMMONLAYER.MONSTER)
			{
				switch (Hit.collider.name)
				{
					case "HeadColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (30.0f * GameMgr.GunData().Power));
						break;
					case "BodyColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (15.0f * GameMgr.GunData().Power));
						break;
					case "LCalfColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (5.0f * GameMgr.GunData().Power));
						break;
					case "LThighColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (5.0f * GameMgr.GunData().Power));
						break;
					case "LForearmColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (25.0f * GameMgr.GunData().Power));
						break;
					case "LArmColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (20.0f * GameMgr.GunData().Power));
						break;
					case "RCalfColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (5.0f * GameMgr.GunData().Power));
						break;
					case "RThighColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (5.0f * GameMgr.GunData().Power));
						break;
					case "RForearmColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (25.0f * GameMgr.GunData().Power));
						break;
					case "RArmColl":
						ZombieMgr.SetHealthDamage(Hit.collider, Hit.point, HitRot, (20.0f * GameMgr.GunData().Power));
						break;
				}
			}
			else if (Layer == 12 || Layer == 13 || Layer == 14)
			{
				// When the hit layer equals CDefineManager.Layer_DestructionObjects, the
				// destruction object takes damage before the decal is placed.
				if (Layer == CDefineManager.Layer_DestructionObjects)
				{
					GameMgr.GetDestruction().DoDamage();
				}

				// CDecal maps layers 12, 13 and 14 to its concrete, dirt and metal pools.
				CEffectManager.Instance.Decal.Play(ref Layer, ref HitPos, ref HitRot);
			}
		}

		// Returns false on every path, so the result cannot tell a hit from a miss; callers rely
		// on the side effects.
		return false;
	}

	void Update()
	{
		ReCamKick();
	}


	private IEnumerator DoKick(Vector3 target)
	{
		PlayerWeapon.position = Vector3.Slerp(PlayerWeapon.position, target, Time.deltaTime);

		float dist = Vector3.Magnitude(PlayerWeapon.position - target);
		
		yield return null;
	}


	private void GunKick(ref float weight)
	{
		pos = PlayerCamera.transform.forward * -10f;
		// World-space push opposite the camera's forward of 5 * weight * deltaTime. For example,
		// weight 2 at 60 fps moves the weapon about 0.167 units.
		PlayerWeapon.position += pos  * Time.deltaTime * weight * 0.5f;
		// Range 100 adds 0.125 per shot, so rapid fire widens the spread until ReCamKick decays
		// it.
		triggerTime += GameMgr.GunData().Range * 0.00125f;
		ShotEnable = true;
	}

	private IEnumerator Recoil()
	{
		float up = 0.0f;
		ShotEnable = false;

		while (true)
		{
			up -= Time.deltaTime * 30.0f;
			PlayerWeapon.eulerAngles += new Vector3(up, 0.0f, 0.0f);
			if (up <= -1.5f)
			{
				break;
			}

			yield return null;

		}
	}

	private void GrenadeKick()
	{

	}

	private void ReCamKick()
	{
		// Frame-dependent decay: each frame closes about 2 * deltaTime of the gap to 0.00125,
		// which is roughly 3.3% at 60 fps.
		triggerTime = Mathf.Lerp(triggerTime, 0.00125f, Time.deltaTime * 2.0f);
		if (ShotEnable)
		{
			// GunKick pushes in world space, but the return eases local position back to the saved
			// rest. ShotEnable clears once within 0.001, which stops this slerp.
			PlayerWeapon.localPosition = Vector3.Slerp(PlayerWeapon.localPosition, PlayerSavePos, Time.deltaTime * 10.0f);
			float dist = Vector3.Magnitude(PlayerWeapon.localPosition - PlayerSavePos);
			if (dist < 0.001f)
			{
				ShotEnable = false;
			}
		}

	}
}
