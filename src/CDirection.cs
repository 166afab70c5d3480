/*
 * Holds inspector-tunable left and right limits, defaulting to -360 and 360.
 */
using UnityEngine;

public class CDirection : MonoBehaviour
{

    public int LeftMax = -360;
    public int RightMax = 360;

}
