using UnityEngine;

/// <summary>
/// Bolt-action rifle (109000), the sniper mode's only gun; CSniperManager hides its model behind
/// the scope view. Fires like the pistol type: one shot per bolt cycle, so the next shot waits for
/// the Fire animation to end as well as the fire interval.
/// </summary>
public class CM120 : CWeapon_PistolType
{
    public override void DoCanReLoad()
    {
        // The mission lends this gun with no reserve and hides the bullet counter with its buy
        // button, so each reload finds a full magazine in reserve.
        BulletUse = BulletLimit;
        base.DoCanReLoad();
    }
}
