/*
 * A pistol weapon built on CGunBase and driven by the Animator's "State" integer. DoFire passes a
 * shot only when the cooldown and the short reload timer have run out and the animator is in none
 * of the change, fire or reload states. Shooting with an empty magazine asks for a reload instead.
 * The OnEvent methods set the gun back to idle and reset the stop flags. With the reload booster,
 * a reload finishes at once without playing the animation.
 */
using UnityEngine;
public class CWeapon_PistolType : CGunBase
{
    private float ReloadTime = 0;

    public CWeapon_PistolType()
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
        // realtimeSinceStartup ignores the time scale, so the cooldown still runs out while the
        // game is paused.
        if (FireTime > Time.realtimeSinceStartup)
            return;
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4"))
            return;
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5"))
            return;
        // Also blocks during the Fire state, so the pistol fires at most once per fire animation,
        // whatever the cooldown.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Fire"))
            return;
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6"))
            return;

        // Blocks shots for 0.02 s after a reload starts, before the animator has entered the
        // reload state.
        if (ReloadTime >= Time.realtimeSinceStartup)
            return;

        if (BulletCount <= 0)
        {
            DoCanReLoad();

            return;
        }

        base.DoFire();
        // Sets the next allowed shot time. Velocity holds the gun's Rate, taken when the gun is
        // raised. For example, Rate 0.5 at t = 10 means no shot before 10.5.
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
        // The fire rate is re-read on every raise, so switching guns takes on the new gun's Rate.
        Velocity = Mgr.GunData().Rate;
        base.OnEventChangeUpEnd();
    }
    public override void DoCanReLoad()
    {

        // With the booster, the base reload-end logic runs directly and the reload animation is
        // skipped.
        if (Mgr.bBoosterItem_Reload)
        {
            base.OnEventReLoadEnd();
            bReLoadStop = true;
            bFireStop = true;
        }
        else
        {
            // Nothing happens with a full magazine, so no reload timer or animation is started.
            if (BulletCount == BulletLimit)
            {
                return;
            }

            // Arms the 0.02 s block that DoFire checks.
            ReloadTime = Time.realtimeSinceStartup + 0.02f;
            bReLoadStop = false;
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


        // Switching guns starts by lowering this gun; OnEventChangeDownEnd then calls
        // Mgr.UseGun(true).
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }
}
