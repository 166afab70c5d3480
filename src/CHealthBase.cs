/*
 * Base for health components. Awake finds the game manager on the "World" object and Start finds
 * the "Inui" transform. Subclasses override DoDamage and DoHealthBox. On death, DoAnotherDisalbe
 * switches off the weapon object, the zombie, screen, UI and bullet components on "World", and the
 * sequence component, all found by scene path.
 */
using UnityEngine;

//데미지및 이펙트 
public class CHealthBase : MonoBehaviour
{	
	protected CGameManagerBase Mgr;
	protected Rect HealthRect;
	protected float per;
	protected float HealthMax;
	protected float HealthPoint;
	protected Transform InUI;

	protected virtual void Awake()
	{
		Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
	}

	protected virtual void Start()
	{
		InUI =  GameObject.Find("Inui").transform;
	}

	/// <summary>
	/// Exact float comparison: true only when HealthPoint equals HealthMax exactly, as right after
	/// a refill.
	/// </summary>
	public virtual bool IsHealthMax()
	{
		if(HealthPoint == HealthMax)
		{
			return true;
		}
		return false;
	}

	public virtual void DoHealthBox(){ }
	public virtual void DoDamage(float damage){ }

	protected virtual void DoAnotherDisalbe()//사망이후 다른 시스템을 정지시킨다
	{
		GameObject.Find("player/PlayerWeapon/PlayerCamera/Weapon").SetActive(false);
		GameObject.Find("World").GetComponent<CZombieManager>().enabled = false;		
		GameObject.Find("World").GetComponent<CScreenController>().enabled = false;
		GameObject.Find("World").GetComponent<CUIController>().enabled = false;
		GameObject.Find("World").GetComponent<CBulletManager>().enabled = false;
		GameObject.Find("sequence").GetComponent<CSequenceBase>().enabled = false;
	}

	protected virtual void MissionFail()
	{
		Mgr.MissionFail();
	}
	
	protected virtual void DeathCamAnimation()//캠 애니메이션 함수 
	{
		
	}
}
