/*
 * Drives a gun's Animator with two shot events. Either event switches FireType to 1 once 15 or
 * fewer rounds remain, and the second also shows the left muzzle effect through Mgr.
 * bFireKeyEnable records whether fire is held: DoFire sets it and DoStopFire clears it, so the
 * stop-shot event only returns to IDLE after release. An empty magazine at stop-shot or at DoFire
 * starts a reload, and reload end sets FireType back to 0.
 */
using UnityEngine;

public class CDualPistol : CGunBase
{

    bool bFire1;
    bool bFire2;
    bool bFireKeyEnable;

    float reTime;
    public override void Start()
    {   
        base.Start();
        GetComponent<Animator>().enabled = true;
    }

    #region Event
    protected override void OnEventShot1()
    {
        base.OnEventShot1();

        // Example: at 16 rounds FireType is left unchanged; at 15 it becomes 1 and stays there
        // until a reload ends or an empty stop-shot resets it.
        if (BulletCount <= 15)
        {
            GunAnim.SetFloat("FireType", 1);
        }

    }

    protected override void OnEventShot2()
    {              
        base.OnEventShot2();

        if (BulletCount <= 15)
        {
            GunAnim.SetFloat("FireType", 1);
        }
        // The second shot event adds the left-hand muzzle effect on top of the base shot sound.
        Mgr.Effect_Left();

    }


    protected override void OnEventStopShot()
    {
        base.OnEventStopShot();

        bFire1 = false;
        bFire2 = false;

        if (BulletCount < 1)
        {
            DoCanReLoad();

            GunAnim.SetFloat("FireType", 0);
            return;
        }

        // If fire is still held, State stays FIRE and FireType keeps its value, so firing carries
        // on without passing through IDLE.
        if (bFireKeyEnable == false)
        {
            GunAnim.SetInteger("State", (int)GUNSTATE.IDLE);    
            GunAnim.SetFloat("FireType", 0);
        }
              
    }
	#endregion



	#region DoCase

	public override void DoStopFire()
    {
        base.DoStopFire();
        bFireKeyEnable = false;
    }

    public override void DoFire()
    {
        // Set before the guard, so a press blocked by a fire or change animation still counts as
        // held when OnEventStopShot checks it.
        bFireKeyEnable = true;

        // CGunBase.Start sets bFireStop to true, so this guard refuses every shot until another
        // caller clears that public flag.
        if (GunAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Fire") ||
            bFireStop ||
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
        GunAnim.SetInteger("State", (int)GUNSTATE.RELOAD);
    }

    protected override void OnEventReLoadEnd()
    {
        base.OnEventReLoadEnd();

        GunAnim.SetFloat("FireType", 0);
    }

    public override void DoCanChange()
    {
        base.DoCanChange();
        GunAnim.SetInteger("State", (int)GUNSTATE.CHANGGUN_DOWN);
    }


    #endregion



}
