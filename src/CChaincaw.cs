/*
 * Maps fire, stop, reload and change requests onto the Animator's State integer for one gun.
 * DoFire is ignored while a fire, reload or change animation plays, becomes a reload on an empty
 * magazine, and otherwise sets FIRE. The stop-shot event goes back to IDLE, or to reload when
 * empty. DoCanChange starts lowering the gun, and the change-down end handler asks Mgr for the
 * next one.
 */
using UnityEngine;

public class CChaincaw : CGunBase
{

    bool bFire1;
    bool bFireKeyEnable;

    float reTime;

    public override void Start()
    {   
        base.Start();         
    }

    #region Event
    protected override void OnEventShot1()
    {
        base.OnEventShot1();
    }

    protected override void OnEventShot2()
    {
        base.OnEventShot2();
    }


    protected override void OnEventStopShot()
    {
        base.OnEventStopShot();

        bFire1 = false;

        // With no rounds left the stop-shot event starts a reload instead of idling, and FireType
        // goes back to 0.
        if(BulletCount < 1)
        {
            // 리셋만 진행
            DoCanReLoad();

            GunAnim.SetFloat("FireType", 0);
            return;
        }

        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);

    }
	#endregion



	#region DoCase

	public override void DoStopFire()
    {
        base.DoStopFire();
    }

    public override void DoFire()
    {
        // While layer 0 is in any of these states the request is dropped, so holding fire during a
        // reload or a gun change does nothing until that animation has left.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Fire") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5"))
        {            
            return;
        }

        base.DoFire();
        
        if(BulletCount < 1)
        {
            DoCanReLoad();
            return;
        }

        GunAnim.SetInteger("State", (int)GUNSTATE.FIRE);   
    }



    protected override void OnEventChangeDownEnd()
    {
        // Pairs with DoCanChange, which sets CHANGGUN_DOWN; this handler then asks Mgr for the
        // next gun with UseGun(true).
        Mgr.UseGun(true);       
    }

    protected override void OnEventChangeUpEnd()
    {
        base.OnEventChangeUpEnd();
    }

    public override void DoCanReLoad()
    {
        base.DoCanReLoad();
        GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);
    }

    protected override void OnEventReLoadEnd()
    {
        base.OnEventReLoadEnd();
    }


    public override void DoCanChange()
    {
        base.DoCanChange();        
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }


    #endregion



}
