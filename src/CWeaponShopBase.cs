/*
 * Declares an empty MonoBehaviour base that CWeaponShopInfo derives from; it has no members.
 */
using UnityEngine;

public class CWeaponShopBase : MonoBehaviour
{
}
