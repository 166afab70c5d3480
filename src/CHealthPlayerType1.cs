/*
 * Shows the player's health as a number only. Each hit starts the static shake on the player's
 * parent transform and schedules ShakeInit to reset that rotation and the shake flag. Health is
 * clamped at zero and shown truncated to an integer. The emptying hit runs the death camera and
 * MissionFail.
 */
using UnityEngine;

//데미지및 이펙트 
public class CHealthPlayerType1 : CHealthBase//기존방식
{	
	private tk2dClippedSprite HealthSprite;
	private Vector3 CamPos;
	private TextMesh HealthText;

	protected override void Awake()
	{
		base.Awake();

		HealthText = transform.FindChild("Text").GetComponent<TextMesh>();

		int Lv = Server.UserData.User.ArmorLV - 1;
		Lv = Mathf.Clamp(Lv,0,99);
		
		// Same clamped armour lookup as the bar version: armour level 1 reads index 0.
		HealthMax = Server.DataTable.Armor[Lv].ArmorHP;

		HealthPoint = Server.DataTable.Armor[Lv].ArmorHP;
		HealthText.text = HealthPoint.ToString();
	}

	protected override void Start()
	{
		base.Start();
		
	}

	public override void DoHealthBox()
	{
		HealthPoint = HealthMax;
		HealthText.text = HealthPoint.ToString();
	}

	private void ShakeInit()
	{
		CShaking.DoEnable = false;
		Mgr.AttachBase.player.transform.parent.localRotation = Quaternion.identity;
	}

	public override void DoDamage(float damage)//플레이어 체력이 0이 되면 미션 실패 로직으로 돌입
	{
		// Health already gone: the hit that took it ran the death or failure flow once.
		if(HealthPoint <= 0)
			return;

		StopCoroutine(CShaking.Shake(Mgr.AttachBase.player.transform.parent));
		StartCoroutine(CShaking.Shake(Mgr.AttachBase.player.transform.parent));
		// Cancelling first restarts the countdown on every hit, so the reset lands 0.5 s after the
		// latest hit.
		CancelInvoke("ShakeInit");
		Invoke("ShakeInit",0.5f);

		HealthPoint -= damage;
		if(HealthPoint <= 0.0f)
		{
			HealthPoint = 0.0f;
		}

		// The cast truncates toward zero, so 12.7 shows as 12 and the clamped 0 shows as 0.
		int num = (int)HealthPoint;
		HealthText.text = num.ToString();

		if(HealthPoint <= 0)
		{
			Mgr.SoundMgr.InGameSound(CDefineManager.SD_inPlayerdie,true,false);
			DeathCamAnimation();
			Mgr.StartCoroutine("MissionFail");
		}
		else
		{	
			Mgr.SoundMgr.InGameSound(CDefineManager.SD_inplayerDamage,true,false);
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
