/*
 * Simulates a gun that must spin up before it hits. FireReadyTime rises by deltaTime while DoFire
 * keeps being called and falls at half that rate in DoStopFire, always clamped to 0..1 and copied
 * into the Animator's FireType. A shot event only fires once it is at exactly 1. At full spin
 * DelayMagazine spends one round whenever more than 0.15 s has built up. Reload start and end
 * reset both counters, and ReloadTime blocks firing for a moment after a reload.
 */
using UnityEngine;

public class CGEMM134 : CGunBase
{

    float FireReadyTime;
    float DelayMagazine;
    float ReloadTime;
    

    public override void Start()
    {
        base.Start();
        GetComponent<Animator>().enabled = true;
    }

    #region Event
    protected override void OnEventShot1()
    {
        // Mathf.Clamp returns exactly 1 at the top, so this equality holds at full spin and a shot
        // event during spin-up does nothing.
        if(FireReadyTime == 1)
        {
            DoShot();
        }
    }

    void InSoundStop()
    {
        // 사운드 Stop
        Mgr.SoundMgr.GEMM134Gun(false);
    }

    protected override void OnEventShot2()
    {      
    }

    protected override void OnEventStopShot()
    {
        base.OnEventStopShot();
        // Sets bFireStop back to true, as CGunBase.Start does, and returns the Animator to IDLE.
        bFireStop = true;
        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
    }
	#endregion



	#region DoCase

	public override void DoStopFire()
    {       
        base.DoStopFire();
        
        if (GunAnim == null)
            return;

        // Spin-down is half the spin-up rate: from 1 it takes two seconds of DoStopFire calls to
        // reach 0.
        FireReadyTime -= Time.deltaTime * 0.5f;
        FireReadyTime = Mathf.Clamp(FireReadyTime, 0, 1f);
        GunAnim.SetFloat("FireType", FireReadyTime);
    }

    public override void DoFire()
    {   

        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeUp_4") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ChangeDown_5") ||
            GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.ReLoad_6"))
        {
            return;
        }

        // ReloadTime is a real-time deadline set 0.02 s ahead by OnEventReLoadEnd, so fire calls
        // in that window are ignored.
        if (ReloadTime >= Time.realtimeSinceStartup)
            return;


        if(BulletCount < 1)
        {
            DoCanReLoad();
            return;
        }
        base.DoFire();
             
        // FireType receives the value from before this call's increase, so the Animator trails
        // FireReadyTime by one call.
        GunAnim.SetFloat("FireType", FireReadyTime);
        
        FireReadyTime += Time.deltaTime * 1f;
        FireReadyTime = Mathf.Clamp(FireReadyTime, 0, 1f);
        DelayMagazine += Time.deltaTime;
        // DelayMagazine also grows during spin-up, so the first round can go as soon as
        // FireReadyTime reaches 1. Example at 60 fps: deltaTime is about 0.0167 s, the total
        // passes 0.15 after 10 calls, which is about 6 rounds a second.
        if(FireReadyTime == 1.0f && DelayMagazine > 0.15f)
        {
            DelayMagazine = 0;
            DoUseMagazine();
        }
        
    }



    protected override void OnEventChangeDownEnd()
    {
        base.OnEventChangeDownEnd();
        Mgr.UseGun(true);       
    }

    protected override void OnEventChangeUpEnd()
    {
        base.OnEventChangeUpEnd();
    }

    public override void DoCanReLoad()
    {
        base.DoCanReLoad();
        // An interrupted spin starts again from zero after the reload.
        FireReadyTime = 0;
        DelayMagazine = 0;
        GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);
    }

    protected override void OnEventReLoadEnd()
    {
        base.OnEventReLoadEnd();
        ReloadTime = Time.realtimeSinceStartup + 0.02f;
        FireReadyTime = 0;
        DelayMagazine = 0;
        Debug.Log("OnEventReLoadEnd");

        GunAnim.SetFloat("FireType", FireReadyTime);
        GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);
    }

    public override void DoCanChange()
    {
        base.DoCanChange();
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }


    #endregion



}
