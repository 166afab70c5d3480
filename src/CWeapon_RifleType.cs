/*
 * A rifle weapon with the same Animator "State" flow as the pistol. The difference is that DoFire
 * does not block while the Fire state plays, so held fire is limited only by the FireTime
 * cooldown, which comes from the gun's Rate. An empty magazine asks for a reload instead of a
 * shot. The reload booster finishes reloads at once, and the OnEvent methods return the gun to
 * idle and reset the stop flags.
 */
using UnityEngine;
public class CWeapon_RifleType : CGunBase
{
    private float ReloadTime = 0;

    public CWeapon_RifleType()
    {

    }
    public override void Start()
    {
        base.Start();
        GetComponent<Animator>().enabled = true;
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

        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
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
        // Compared against real time, so pausing does not delay the cooldown.
        if (FireTime > Time.realtimeSinceStartup)
            return;
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4"))
            return;
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5"))
            return;
        // The Fire state is not checked here, so a new shot can begin while the fire animation is
        // still playing.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6"))
            return;

        // Blocks shots for 0.02 s after a reload request, until the reload animation has started.
        if (ReloadTime >= Time.realtimeSinceStartup)
            return;

        if (BulletCount <= 0)
        {
            DoCanReLoad();

            return;
        }

        base.DoFire();
        // For example, a Rate of 0.1 allows about ten shots per second of held fire.
        FireTime = Time.realtimeSinceStartup + Velocity;
        bFireStop = false;
        GunAnim.SetInteger("State", (int)GUNSTATE.FIRE);

        DoShot();
        DoUseMagazine();
    }
    protected override void OnEventChangeDownEnd()
    {
        GunAnim.speed = 1.0f;
        base.OnEventChangeDownEnd();
        Mgr.UseGun(true);
    }
    protected override void OnEventChangeUpEnd()
    {
        bReLoadStop = true;
        bFireStop = true;
        // Rate is read when the gun finishes being raised. Until then, Velocity keeps its previous
        // value.
        Velocity = Mgr.GunData().Rate;
        base.OnEventChangeUpEnd();
    }
    public override void DoCanReLoad()
    {

        // The booster path runs the base reload-end logic directly, with no animation and no 0.02
        // s block.
        if (Mgr.bBoosterItem_Reload)
        {
            base.OnEventReLoadEnd();
            bReLoadStop = true;
            bFireStop = true;
        }
        else
        {
            // A full magazine makes the request a no-op.
            if (BulletCount == BulletLimit)
            {
                return;
            }
            bReLoadStop = false;
            ReloadTime = Time.realtimeSinceStartup + 0.02f;
            base.DoCanReLoad();



            GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);
        }
    }
    protected override void OnEventReLoadEnd()
    {
        base.OnEventReLoadEnd();
        bReLoadStop = true;
        bFireStop = true;
        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
    }
    public override void DoCanChange()
    {
        GunAnim.speed = 1f;
        base.DoCanChange();

        // Lowering the gun starts the change; its end event then calls Mgr.UseGun(true).
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }
}
