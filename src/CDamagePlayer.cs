/*
 * Keeps the base damage flash as it is; both overrides only call the base methods.
 */
using UnityEngine;

public class CDamagePlayer : CDamageBase 
{
    protected override void Awake()
    {
        base.Awake();
    }

    public override void Damage()
    {
        base.Damage();
    }

}
