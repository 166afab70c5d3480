/*
 * Loads a rifle's animator controller and hand placement, then turns player requests into animator
 * "State" values and flag updates. A shot happens only inside DoFire, after FireEnable() passes
 * and bullets remain. Reload and weapon-change requests set their state after the base call, and
 * the end-of-animation events restore IDLE and the flags.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class CAKS74 : CGunBase
{
    public override void Start()
    {
        base.Start();
        GunAnim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("WeaponAnim/Weapon_Aks74");
        AttachPos.x = -0.09f;
        AttachPos.y = -0.35f;
        AttachPos.z = 0.055f;
        MyTransform.localPosition = AttachPos;
        MyTransform.localEulerAngles = new Vector3(0, -170, 0);
    }

    protected override void OnEventShot1()
    {
    }

    protected override void OnEventShot2()
    {
    }

    protected override void OnEventStopShot()
    {
        base.OnEventStopShot();
        bFireStop = true;
    }

    public override void DoStopFire()
    {
        base.DoStopFire();
        if (ReLoadEnalbe())
        {
            GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
            bFireStop = true;
        }
    }

    public override void DoFire()
    {
        if (FireEnable())
        {
            base.DoFire();
            // bFireStop is cleared only once FireEnable() has passed and base.DoFire() has run;
            // OnEventStopShot, DoStopFire and OnEventReLoadEnd set it again.
            bFireStop = false;
            if (BulletCount < 1)
            {
                DoCanReLoad();
                return;
            }
            GunAnim.SetInteger("State", (int)GUNSTATE.FIRE);
            DoShot();
            DoUseMagazine();
        }
    }

    protected override void OnEventChangeDownEnd()
    {        
        // The speed is reset before the base change-down handling, and Mgr.UseGun(true) runs only
        // after the base handling has finished.
        GunAnim.speed = 1;
        base.OnEventChangeDownEnd();
        Mgr.UseGun(true);
    }

    protected override void OnEventChangeUpEnd()
    {        
        GunAnim.speed = 1;
        base.OnEventChangeUpEnd();
    }

    public override void DoCanReLoad()
    {
        bReLoadStop = false;
        GunAnim.speed = 1;
        base.DoCanReLoad();
        GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);
    }

    protected override void OnEventReLoadEnd()
    {
        // The base end-of-reload handling runs first; then both flags go true and the animator
        // returns to IDLE at normal speed.
        base.OnEventReLoadEnd();
        bReLoadStop = true;
        bFireStop = true;
        GunAnim.speed = 1;
        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
    }
    public override void DoCanChange()
    {
        GunAnim.speed = 1;
        base.DoCanChange();
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }

}
