/*
 * Overrides Awake and Damage with empty bodies, so no damage flash appears.
 */
using UnityEngine;

public class CDamageObjects : CDamageBase
{
    protected override void Awake()
    {
    }

    public override void Damage()
    {
    }
}
