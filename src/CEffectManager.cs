/*
 * Holds three fixed-size effect pools (blood, money UI and bullet decals) behind a lazily found
 * singleton. Init must run once to fill each pool from CResources under "World/effect". After
 * that, each Play call reuses the next pooled object in round-robin order instead of creating a
 * new one. CEffectBase gives every pool the same Play overloads, and each pool fills in only the
 * one it uses, leaving the rest empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class CEffectManager : MonoBehaviour
{
	private Transform Player;

	//血しぶき
	public CBlood BloodEffect = new CBlood();
	//お金
	public CMoney Money = new CMoney();
	//デカール
	public CDecal Decal = new CDecal();
	//インスタンス
	private static CEffectManager instance = null;

	//シングルトン
	public static CEffectManager Instance
	{
		get
		{
			// Cached on first access. If no CEffectManager exists in the scene this stays null,
			// and the lookup repeats on every call.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(CEffectManager)) as CEffectManager;
			}
			return instance;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init()
	{
		BloodEffect.Init();
		Money.Init();
		Decal.Init();
	}

	public abstract class CEffectBase
	{
		/// <summary>
		/// Index of the next pooled object; it wraps with modulo after each play, and every pool
		/// instance keeps its own.
		/// </summary>
		protected int Count;
		public abstract void Init();
		public abstract void Play(ref Vector3 pos);
		public abstract void Play(ref int layer, ref Vector3 pos, ref Quaternion rot);
		public abstract void Play();
	}

	public class CBlood : CEffectBase
	{
		private Transform Player;
		private List<CBloodEffectAfter> Ef_BloodList = new List<CBloodEffectAfter>();

		public override void Init()
		{
			Player = CRootRespawnManager.Instance.GetPlayerBase();
			CBloodEffectAfter bloodef;
			Transform effectBase = GameObject.Find("World/effect").transform;

			// i % 3 cycles through three blood variants (0, 1, 2, 0, ...), so the ten objects hold
			// four of variant 0 and three each of 1 and 2.
			for(int i = 0; i < 10; i++)
			{
				bloodef = CResources.Instance.GetBloodEffect(i % 3).AddComponent<CBloodEffectAfter>();
				bloodef.gameObject.SetActive(false);
				bloodef.transform.parent = effectBase;
				bloodef.transform.localPosition = Vector3.zero;
				bloodef.transform.localScale = new Vector3(20.0f, 20.0f, 20.0f);
				Ef_BloodList.Add(bloodef);
			}
			bloodef = null;
			effectBase = null;
		}

		public override void Play() { }
		public override void Play(ref int layer, ref Vector3 pos, ref Quaternion rot) { }

		/// <summary>
		/// 再生
		/// </summary>
		/// <param name="pos">座標座標</param>
		public override void Play(ref Vector3 pos)
		{
			Vector3 PlayerPos = Player.position;

			// The player position is passed along with the hit point. With 10 entries, the 11th
			// play wraps Count from 9 to 0 and reuses the first effect, even if it is still
			// playing.
			Ef_BloodList[Count].Play(ref pos, ref PlayerPos);
			Count++;
			Count = Count % Ef_BloodList.Count;
		}
	}

	public class CMoney : CEffectBase
	{
		private List<CUIMoney> Ef_MoneyList = new List<CUIMoney>();

		public override void Init()
		{
			Transform effectBase = GameObject.Find("World/effect").transform;
			CUIMoney Effect = null;

			for (int i = 0; i < 10; i++)
			{
				Effect = CResources.Instance.GetMoneyUI().GetComponent<CUIMoney>();
				Effect.transform.parent = effectBase;
				Effect.transform.localPosition = Vector3.zero;
				Effect.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
				Ef_MoneyList.Add(Effect);
			}
		}
		public override void Play(ref Vector3 pos) { }
		public override void Play(ref int layer, ref Vector3 pos, ref Quaternion rot) { }

		public override void Play()
		{
			// Only activates the object; no position is given.
			Ef_MoneyList[Count].gameObject.SetActive(true);
			Count++;
			Count = Count % Ef_MoneyList.Count;
		}
	}

	public class CDecal : CEffectBase
	{
		private int ConcreteCount = 0;
		private int DirtCount = 0;
		private int MetalCount = 0;
		private List<CDecalEffectAfter> Decal_concrete = new List<CDecalEffectAfter>();
		private List<CDecalEffectAfter> Decal_dirt = new List<CDecalEffectAfter>();
		private List<CDecalEffectAfter> Decal_metal = new List<CDecalEffectAfter>();

		public override void Init()
		{
			Transform effectBase = GameObject.Find("World/effect").transform;

			CDecalEffectAfter Effect = null;

			//Concrete
			for(int i = 0; i < 10; i++)
			{
				// The concrete, dirt and metal pools load particles 12, 13 and 14, the same
				// numbers as the hit layers that Play switches on.
				Effect = CResources.Instance.GunDecalParticle(12).GetComponent<CDecalEffectAfter>();
				Effect.transform.parent = effectBase;
				Effect.transform.localPosition = Vector3.zero;
				Effect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				Effect.gameObject.SetActive(false);
				Decal_concrete.Add(Effect);
			}

			//dirt
			for (int i = 0; i < 10; i++)
			{
				Effect = CResources.Instance.GunDecalParticle(13).GetComponent<CDecalEffectAfter>();
				Effect.transform.parent = effectBase;
				Effect.transform.localPosition = Vector3.zero;
				Effect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				Effect.gameObject.SetActive(false);
				Decal_dirt.Add(Effect);
			}

			//metal
			for (int i = 0; i < 10; i++)
			{
				Effect = CResources.Instance.GunDecalParticle(14).GetComponent<CDecalEffectAfter>();
				Effect.transform.parent = effectBase;
				Effect.transform.localPosition = Vector3.zero;
				Effect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				Effect.gameObject.SetActive(false);
				Decal_metal.Add(Effect);
			}


			Effect = null;
		}

		public override void Play(ref Vector3 pos) { }
		public override void Play() { }

		public override void Play(ref int layer, ref Vector3 pos, ref Quaternion rot)
		{
			// Any layer other than 12, 13 or 14 plays nothing.
			switch (layer)
			{
				case 12:
					DoEnable(ref Decal_concrete, ref ConcreteCount, ref pos, ref rot);
					break;

				case 13:
					DoEnable(ref Decal_dirt, ref DirtCount, ref pos, ref rot);
					break;

				case 14:
					DoEnable(ref Decal_metal, ref MetalCount, ref pos, ref rot);
					break;
			}
		}

		/// <summary>
		/// The list and counter are passed by ref so the chosen pool's own counter advances. Play
		/// positions the decal before it is activated.
		/// </summary>
		private void DoEnable(ref List<CDecalEffectAfter> after, ref int count, ref Vector3 pos, ref Quaternion rot)
		{
			after[count].Play(ref pos, ref rot);
			after[count].gameObject.SetActive(true);
			count++;
			count = count % after.Count;
		}
	}
}
