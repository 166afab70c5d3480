/*
 * Shared state and behaviour for every gun component. Start finds the managers on the "World"
 * object, reads magazine, reserve, limit and position from Mgr.GunData(), and clamps the count
 * into the shared bullet text. Subclasses override the Do requests and the OnEvent handlers, which
 * the shown code never calls, and steer an Animator through its State integer. Rounds move from
 * reserve to magazine at reload end and drop by one in DoUseMagazine, with every change going
 * through BulletCountSetting. When a gun finishes being raised it picks its reticle, which widens
 * on each shot and reverts every frame.
 */
using UnityEngine;

public class CGunBase  : MonoBehaviour
{
    
    public Animator GunAnim;
	protected Transform MyTransform;
    protected Vector3 AttachPos;

    protected CGameManagerBase Mgr;

    protected CBulletManager BulletMgr;
    protected CScreenController ScreenConMgr;
    protected CTargetAnim CurTargetPointAnim;
    protected CTargetAnim TargetPointAnim1;
    protected CTargetAnim TargetPointAnim2;
    protected GameObject WorldBase;
    protected Transform CurTarget;
    

    /// <summary>
    /// Rounds in the magazine, kept within 0..BulletLimit by BulletCountSetting.
    /// </summary>
    protected int BulletCount;
    protected int BulletLimit;         // 장탄수
    /// <summary>
    /// Reserve rounds: reload end draws from it, and BuyBullet adds one magazine's worth.
    /// </summary>
    protected int BulletUse;

    protected int WeaponPosition;

    /// <summary>
    /// Both flags are set true by Start; FireEnable needs both to be true and ReLoadEnalbe needs
    /// bReLoadStop.
    /// </summary>
    public bool bFireStop;
    public bool bReLoadStop;
    protected bool bChangeEnable;
    protected bool bShotEnable;

    /// <summary>
    /// A realtimeSinceStartup deadline: FireEnable refuses until real time passes it.
    /// </summary>
    public float FireTime;
    protected float Velocity;

    protected Transform BulletStart;
       

    public virtual void Start()
    {
        MyTransform = transform;
        GunAnim = MyTransform.GetComponent<Animator>();
        Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        BulletMgr = GameObject.Find("World").GetComponent<CBulletManager>();
        ScreenConMgr = GameObject.Find("World").GetComponent<CScreenController>();
        WorldBase = GameObject.Find("World");


        // Each gun component adds its own CTargetAnim to the first two children of targerBase;
        // TargetRangeType later chooses one of them by gun type.
        TargetPointAnim1 = WorldBase.transform.FindChild("Inui/tk2dCamera/Anchor/targerBase").GetChild(0).gameObject.AddComponent<CTargetAnim>();
        TargetPointAnim2 = WorldBase.transform.FindChild("Inui/tk2dCamera/Anchor/targerBase").GetChild(1).gameObject.AddComponent<CTargetAnim>();

        // All three ammo values come from Mgr.GunData(); the count is then clamped to the limit
        // and shown.
        BulletCount = Mgr.GunData().Magazine;
        BulletUse = Mgr.GunData().MagazineUse;
        BulletLimit = Mgr.GunData().MagazineLimit;        
        
        WeaponPosition = Mgr.GunData().Position;

        BulletStart = CGameManagerBase.Search(transform, "EF_Fire");

        BulletCountSetting(ref BulletCount, ref BulletUse);

        bFireStop = true;
        bReLoadStop = true;
    }

    public int GetBulletCount()
    {
        return BulletCount;
    }
    public int GetBulletUse()
    {
        return BulletUse;
    }

    protected virtual void Update()
    {             
        if(CurTargetPointAnim != null)
        {
                // Every frame the active reticle moves back toward rest, using the bullet
                // manager's triggerTime; DoShot widens it.
                CurTargetPointAnim.ShotTartetRevert(BulletMgr.triggerTime);
            }
        }   

    public virtual void BuyBullet()
    {
        // Example: with a limit of 30 and a reserve of 5, the reserve becomes 35; the magazine is
        // only refilled at the next reload end.
        BulletUse += BulletLimit;
        BulletCountSetting(ref BulletCount, ref BulletUse);

        // Only positions 1 and 2 add to RAutoBulletCount, and both add to the same counter; any
        // other position buys without counting.
        switch (WeaponPosition)
        {
            case 1:
                MasterData.FromToUserDataInfo.RAutoBulletCount += 1;
                break;
            case 2:
                MasterData.FromToUserDataInfo.RAutoBulletCount += 1;
                break;
        }
    }

    #region Event
    protected virtual void OnEventShot1()
    {       
    }

    protected virtual void OnEventShot2()
    {
        Mgr.GunShotSound();
    }


    protected virtual void OnEventStopShot()
    {
        
    }

    protected virtual void OnEventReLoadEnd()
    {
        // A reload moves rounds from the reserve BulletUse into the magazine, up to BulletLimit.
        int reload = Mathf.Min(BulletLimit - BulletCount, BulletUse);
        // Example: limit 30, magazine 12, reserve 10 gives Min(18, 10) = 10, so the magazine
        // becomes 22 and the reserve 0.
        BulletCount += reload;
        BulletUse -= reload;

        BulletCountSetting(ref BulletCount, ref BulletUse);
    }

    public virtual void DoCanReLoad()
    {
        // The guard only skips the sound; overrides call this and then set State to RELOAD anyway.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6"))
            return;

        Mgr.GunReloadSound();
    }

    protected virtual void OnEventChangeDownStart()
    {
        if (CurTargetPointAnim != null)
            CurTargetPointAnim.DoEnable(false);
    }

    protected virtual void OnEventChangeDownEnd()
    {
    }

    protected virtual void OnEventChangeUpStart()
    {
    }

    private void TargetRangeType()
    {

        if (CurTargetPointAnim != null)
            CurTargetPointAnim.DoEnable(false);

        switch (Mgr.GunData().Type)
        {
            case 1:
                CurTargetPointAnim = TargetPointAnim1;
                CurTargetPointAnim.DoEnable(true);
                break;
            case 2:
                CurTargetPointAnim = TargetPointAnim2;
                CurTargetPointAnim.DoEnable(true);
                break;
        }

        // Gun types other than 1 and 2 (the M110's 3) keep the previous reticle, and it has just
        // been disabled; raised first, such a gun has none.
        if (CurTargetPointAnim != null)
            CurTargetPointAnim.Range();
    }

    protected virtual void OnEventChangeUpEnd()
    {
        TargetRangeType();        
        // The gun starts IDLE and writes its own count into the bullet text that all guns share.
        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
        BulletCountSetting(ref BulletCount, ref BulletUse);
        
    }
	#endregion

    

    #region DoCase


    public virtual void DoFire()
    {
        
    }

    protected bool WaitEnable()
    {
        // False while layer 0 is reloading or in either gun-change state; other states, firing
        // included, allow an action.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5"))
        {
            return false;
        }

        return true;
    }

    protected bool ReLoadEnalbe()
    {
        if (GunAnim == null)
            return false;

        if (WaitEnable() == false)
            return false;

        if (!bReLoadStop)
            return false;

        return true;
    }

    /// <summary>
    /// Returns bReLoadStop as it is; Start sets it true.
    /// </summary>
    public bool DoReLoadIng()
    {
        return bReLoadStop;
    }

    protected bool FireEnable()
    {

        if (FireTime > Time.realtimeSinceStartup)
            return false;

        if (WaitEnable() == false)
            return false;

        if (!bFireStop)
            return false;

        if (!bReLoadStop)
            return false;

        return true;
    }
    
    public virtual void DoCanChange()
    {
    }

    public virtual void DoStopFire()
    {
        
        if (GunAnim == null)
            return;
        
    }

    // 탄창 사용
    protected virtual void DoUseMagazine()
    {
        // At 0 the decrement gives -1 and the clamp brings it back to 0, so an empty magazine
        // stays empty.
        BulletCount--;
        BulletCountSetting(ref BulletCount, ref BulletUse);
    }

    protected virtual void DoShot()
    {
        // 총알 감지
        if (BulletStart != null)
        {
            BulletMgr.GetHit(ref BulletStart);
        }
            
        else
        {
            BulletMgr.GetHit(ref MyTransform);
        }

        // 타겟 이동
        if(CurTargetPointAnim != null)
        {
            CurTargetPointAnim.ShotTartetWiden(BulletMgr.triggerTime);
        }

        // 사운드 효과
        Mgr.GunShotSound();

        // 이펙트 표시.
        Mgr.Effect_Right();

    }

    protected virtual void BulletCountSetting(ref int bulletCnt, ref int bulletMax)
    {
         // Example: with a limit of 30, 32 becomes 30 and -1 becomes 0; the clamped value is
         // written back through ref and then shown.
         bulletCnt = Mathf.Clamp(bulletCnt, 0, BulletLimit);        
         Mgr.GetUIData().BulletCountText.text = bulletCnt.ToString();
    }


    protected virtual void BulletCountSetting(ref int bulletCnt)
    {
        bulletCnt = Mathf.Clamp(bulletCnt, 0, BulletLimit);
        Mgr.GetUIData().BulletCountText.text = bulletCnt.ToString();
    }
    #endregion
}
