/*
 * Exposes one public AnimatorOverrideController field, Move, and has no behavior.
 */
using UnityEngine;

public class CAnimtor : MonoBehaviour
{
    public AnimatorOverrideController Move;
}
