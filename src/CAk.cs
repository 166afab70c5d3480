/*
 * Runs a rifle whose firing is timed by the animator. DoFire only records that the trigger is held
 * and requests the FIRE state. Each OnEventStopShot then decides whether to reload, go IDLE or
 * leave the state alone. DoStopFire only clears bFireKeyEnable, so releasing the trigger takes
 * effect at the next OnEventStopShot.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class CAk : CGunBase {
    bool bFire1 = false, bFireKeyEnable = false;
    float reTime = 0;

    public override void Start() {
        base.Start();        
    }

    protected override void OnEventShot1() {
        base.OnEventShot1();
    }

    protected override void OnEventShot2() {
        base.OnEventShot2();
    }

    protected override void OnEventStopShot() {
        base.OnEventStopShot();
        bFire1 = false;
        // An empty magazine goes to reload and resets FireType before the trigger check, so
        // reloading wins even while the key is held.
        if (BulletCount < 1) {
            DoCanReLoad();
            GunAnim.SetFloat("FireType", 0);
            return;
        }
        // If the trigger is still held with bullets left, for example 5 bullets with the key down,
        // State stays FIRE and FireType is not touched.
        if (!bFireKeyEnable) {
            GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
            GunAnim.SetFloat("FireType", 0);
        }
        
    }

    public override void DoStopFire() {
        bFireKeyEnable = false;
    }

    public override void DoFire() {
        bFireKeyEnable = true;
        // A new FIRE request is refused while the base layer is firing, reloading or changing
        // weapons. bFireKeyEnable is set before this check, so a held key is still seen when the
        // current shot ends.
        if(GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Fire")
            || GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6")
            || GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4")
            || GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5"))return;
        if (BulletCount < 1) { DoCanReLoad(); return; }        
        GunAnim.SetInteger("State", (int)GUNSTATE.FIRE);
    }    

    protected override void OnEventChangeDownEnd() {        
        base.OnEventChangeDownEnd();
        Mgr.UseGun(true);        
    }

    protected override void OnEventChangeUpEnd() {
        base.OnEventChangeUpEnd();
    }

    public override void DoCanReLoad() {        
        base.DoCanReLoad();
        GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);                
    }

    protected override void OnEventReLoadEnd() {        
        base.OnEventReLoadEnd();        
    }

    public override void DoCanChange() {
        base.DoCanChange();
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }

}
