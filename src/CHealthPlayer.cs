/*
 * Shows the player's health as a clipped bar plus "current/max" text. Awake reads max health from
 * the armour table at the user's armour level. DoDamage lowers health and shrinks the bar. The hit
 * that empties the bar plays the death sound, runs the death camera and starts the manager's
 * MissionFail coroutine. DoHealthBox refills health, text and bar.
 */
using UnityEngine;

//데미지및 이펙트 
public class CHealthPlayer : CHealthBase//기존것
{	
	private tk2dClippedSprite HealthSprite;
	private Vector3 CamPos;
	private TextMesh HealthText;

	protected override void Awake()
	{
		base.Awake();

		HealthSprite = transform.FindChild("health").GetComponent<tk2dClippedSprite>();
		HealthText = transform.FindChild("hptext").GetComponent<TextMesh>();

		// Armour levels start at 1, so the table index is level minus one, clamped to 0..99; level
		// 0 also maps to index 0.
		int Lv = Server.UserData.User.ArmorLV - 1;
		Lv = Mathf.Clamp(Lv,0,99);
		
		HealthMax = Server.DataTable.Armor[Lv].ArmorHP;
		HealthText.text = HealthMax.ToString() +"/"+HealthMax.ToString();

		HealthPoint = HealthMax;

		HealthRect.width = 1;
		HealthRect.height = 1;
		
	}

	protected override void Start()
	{
		base.Start();
		
	}

	public override void DoHealthBox()
	{
		HealthPoint = HealthMax;
		HealthText.text = HealthPoint.ToString() +"/"+HealthMax.ToString();
		HealthSprite.ClipRect = new Rect(0,0,1,1);
	}
	
	public override void DoDamage(float damage)//플레이어 체력이 0이 되면 미션 실패 로직으로 돌입
	{
		// Health already gone: the hit that took it ran the death or failure flow once.
		if(HealthPoint <= 0)
			return;

		HealthPoint -= damage;
		// per is the width lost, so the new width always equals HealthPoint/HealthMax: with max
		// 100, health going from 100 to 70 gives per = 1 - 0.7 = 0.3 and a width of 0.7.
		per = HealthRect.width - (HealthPoint/HealthMax);
		
		HealthRect.width = HealthRect.width - per;
		HealthSprite.ClipRect = HealthRect;
		HealthText.text = HealthPoint.ToString() +"/"+HealthMax.ToString();
		
		if(HealthRect.width <= 0)
		{
			SoundManager.instace.InGameSound(CDefineManager.SD_inPlayerdie,true,false);
			DeathCamAnimation();
			Mgr.StartCoroutine("MissionFail");
		}
		else
		{	
			SoundManager.instace.InGameSound(CDefineManager.SD_inplayerDamage,true,false);
		}
	}

	protected override void DoAnotherDisalbe()
	{
		base.DoAnotherDisalbe();
	}

	protected override void DeathCamAnimation()
	{
		DoAnotherDisalbe();

		Mgr.bPlayerDeath = true;
		Animation anim = Mgr.AttachBase.player.GetComponent<Animation>();
		if(anim != null)
		{
			anim["PlayerDeath"].speed = 0.85f;
			anim.Play("PlayerDeath");
			Mgr.StartCoroutine("CamAnim");
		}
	}	
}
