using UnityEngine;

//데미지및 이펙트 
public class CHealthObjects : CHealthBase
{	
	private tk2dClippedSprite HealthSprite;
	private Rect rect;

	protected override void Awake()
	{
		base.Awake();

		HealthSprite = transform.FindChild("health/health").GetComponent<tk2dClippedSprite>();

		HealthMax = 1000;
		HealthPoint = HealthMax;

		rect.width = 1;
		rect.height = 1;
	}

	protected override void Start()
	{
		base.Start();
		
	}

	public override void DoHealthBox()
	{		
	}
	
	public override void DoDamage(float damage)//체력이 0이 되면 미션 실패 로직으로 돌입
	{
		// Health already gone: the hit that took it ran the death or failure flow once.
		if(HealthPoint <= 0)
			return;

		HealthPoint -= damage;
		// per is the drop in fill fraction, so width ends at HealthPoint/HealthMax; e.g. 1000 max,
		// 250 damage from full gives width 0.75.
		per = rect.width - (HealthPoint/HealthMax);
		
		rect.width = rect.width - per;
		HealthSprite.ClipRect = rect;
		
		// Objects only trigger mission failure here; their DeathCamAnimation is never called from
		// this path.
		if(rect.width <= 0)
		{			
			Mgr.StartCoroutine("MissionFail");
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
	}	
}
