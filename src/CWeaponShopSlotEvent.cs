/*
 * Relays the OnClick message to onClickSlot subscribers with this GameObject, and ignores clicks
 * when none are subscribed.
 */
using UnityEngine;


public class CWeaponShopSlotEvent : MonoBehaviour 
{
    public OnClickSlot onClickSlot;
    public delegate void OnClickSlot(GameObject obj);

    void OnClick()
    {
        if (onClickSlot != null)
        {
            onClickSlot(gameObject);
        }
    }
}
