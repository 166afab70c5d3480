/*
 * Holds the shared state and helpers for the camera scenario components. SetRoot stores the point
 * container. Awake caches the Animator, the object's own transform and its first child. Subclasses
 * read these in Start or Init. The distance helpers return squared distances, so callers compare
 * them with squared thresholds. DoReady and DoEnd hand control back to the game: one starts play,
 * the other starts the end sequence.
 */
using UnityEngine;
using System.Collections;

public class CCamScenarioBase : MonoBehaviour
{
    protected Transform PointBase, MyTransform, TargetTransform, CurrentTr;
    protected float Dist = 0.0f, DelayTime = 0f;
    protected int RootIndex, RootMax = 0;
    protected Vector3 Target = Vector3.zero, Direction = Vector3.zero;
    protected float Duration = 20f;
    protected CCamScenarioSeq ScenarioSeq;
    protected Animator CurAnim;
    /// <summary>
    /// Must be called before Start, because subclasses read PointBase there. The ref parameter is
    /// only read.
    /// </summary>
    public virtual void SetRoot(ref Transform form)
    {
        PointBase = form;
    }
    protected virtual void Awake()
    {
        CurAnim = transform.GetComponent<Animator>();
        MyTransform = transform;
        // Assumes the object has at least one child.
        TargetTransform = transform.GetChild(0);
    }
    protected virtual void Start()
    {

    }
    protected float XYZSqrMagnitude(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;
        float dy = b.y - a.y;
        float dz = b.z - a.z;
        return dx * dx + dy * dy + dz * dz;
    }
    /// <summary>
    /// Ignores height. For a = (0, 5, 0) and b = (3, 0, 4), the result is 9 + 16 = 25.
    /// </summary>
    protected float XZSqrMagnitude(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;
        float dz = b.z - a.z;
        return dx * dx + dz * dz;
    }
    public virtual void Init()
    {

    }
    /// <summary>
    /// Each call slerps a fraction of 2 × deltaTime of the remaining angle, about 3.3% at 60 fps. A
    /// zero direction leaves the rotation unchanged. The return value is always identity; the
    /// effect is on the transform.
    /// </summary>
    protected Quaternion RotateTowards(Vector3 dir)
    {
        if (dir == Vector3.zero)
            return Quaternion.identity;

        var fRot = MyTransform.rotation;
        var fRotDelta = Quaternion.LookRotation(dir);
        fRot = Quaternion.Slerp(fRot, fRotDelta, 2f * Time.deltaTime);
        var fVec = fRot.eulerAngles;
        fRot = Quaternion.Euler(fVec);
        MyTransform.rotation = fRot;

        return Quaternion.identity;
    }
    protected virtual void DoReady()
    {
        GameObject.Find("World").GetComponent<CGameManagerBase>().SendMessage("GameStart");
        // Deactivating this object also stops any coroutine still running on it.
        gameObject.SetActive(false);
    }
    protected virtual void DoEnd()
    {
        // Depth -1 sends this camera behind other cameras with a higher depth.
        MyTransform.FindChild("Camera").GetComponent<Camera>().depth = -1;
        GameObject.Find("sequence").GetComponent<CSequenceBase>().StartCoroutine("EndGame");
    }
    protected virtual IEnumerator CameraZoomin()
    {
        yield return null;
    }
    protected virtual IEnumerator CameraZoomOut()
    {
        yield return null;
    }
}
