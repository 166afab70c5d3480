using UnityEngine;

/// <summary>
/// Pump shotgun (101000). Fires like the pistol type: one shot per pump, so the next shot waits
/// for the Fire animation to end as well as the fire interval. Its kills play the great death
/// (CZombieBase.SetHealth, CZombieManager).
/// </summary>
public class CSPAS12 : CWeapon_PistolType
{
}
