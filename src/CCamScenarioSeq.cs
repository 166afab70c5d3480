/*
 * Per-route-point settings. CCamScenario2nd reads Duration as the movement speed toward that
 * point.
 */
using UnityEngine;

public class CCamScenarioSeq : MonoBehaviour
{
    public float Duration = 0f;
    public float DelayTime = 0f;
}
