/*
 * Drives the first-person intro walk of the player model from the stage's start point to its regen
 * point. Start reads both points from the "PlayerBase" children of PointBase, places the model at
 * the start point and gives the NavMeshAgent the regen point as its destination. Each animator
 * move step feeds root motion back into the agent as its velocity. Once the model comes near the
 * end, a single fade coroutine and CameraZoomin run, and CameraZoomin calls DoReady when the
 * camera reaches z = -1. CameraZoomOut runs the reverse sequence and calls DoEnd. SetRoot must run
 * before Start, because Init reads PointBase.
 */
using UnityEngine;
using System.Collections;


public class CCamScenario1st : CCamScenarioBase
{
    private NavMeshAgent NavMesh;
    private bool MeshLinkEn = false;
    private Vector3 StartPosition, EndPosition;
    private Transform StartTransform;
    /// <summary>
    /// Set the first time the model comes near the end point, so the fade and the zoom start only
    /// once per run.
    /// </summary>
    private bool BlackOnce;
    private AnimatorStateInfo StateInfo;

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
        NavMesh = MyTransform.GetComponent<NavMeshAgent>();
        Init();
    }
    public override void Init()
    {
        int startPoint = MasterData.StageStartPoint;
        int regenID = MasterData.MapRegenID;
        StartTransform = PointBase.FindChild("PlayerBase").FindChild(startPoint.ToString());
        StartPosition = StartTransform.localPosition;
        EndPosition = PointBase.FindChild("PlayerBase").FindChild(regenID.ToString()).localPosition;
        // Start and end heights are both pinned to 0.37, so the XZ distance check and the agent
        // work at one common height.
        EndPosition = new Vector3(EndPosition.x, 0.37f, EndPosition.z);

        MyTransform.localPosition = new Vector3(StartPosition.x, 0.37f, StartPosition.z);
        MyTransform.localRotation = StartTransform.rotation;

        CurAnim.enabled = true;
        NavMesh.enabled = true;
        NavMesh.destination = EndPosition;
    }
    void OnAnimatorMove()
    {
        // With a zero time scale, deltaTime is zero and the velocity division below would fail, so
        // the step is skipped.
        if( Time.timeScale == 0 )
            return;

        // This is a squared XZ distance, so 200 is a range of about 14.1 units. For example, an
        // offset of (10, 0, 10) gives 200, which does not yet trigger.
        Dist = XZSqrMagnitude(MyTransform.localPosition, EndPosition);
        if (Dist < 200 && !BlackOnce)
        {
            BlackOnce = true;
            CBlackScreen screen = MyTransform.FindChild("Camera/BlackScreen").gameObject.GetComponent<CBlackScreen>();
            screen.StartCoroutine("FadOutSeq1", 0.02f);
            StartCoroutine("CameraZoomin");
        }

        // Update the delta position and velocity.
        float Speed = NavMesh.desiredVelocity.magnitude;
        // Turns the desired velocity into local space, so that Atan2(x, z) gives the signed yaw to
        // the path in degrees. A local velocity of (1, 0, 0) gives 90.
        Vector3 velocity = Quaternion.Inverse(MyTransform.rotation) * NavMesh.desiredVelocity;
        float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;
        MyTransform.Rotate(new Vector3(0, angle * Time.deltaTime * 2f * CurAnim.speed, 0));
        // The agent moves at the animation's root-motion speed, so the walk follows the animation
        // rather than the agent's own speed.
        NavMesh.velocity = CurAnim.deltaPosition / Time.deltaTime;
        MyTransform.rotation = CurAnim.rootRotation;
    }
    /// <summary>
    /// True only when the agent is enabled, has no path still being computed, and is within its
    /// stopping distance.
    /// </summary>
    protected bool AgentDone()
    {
        if (!NavMesh.enabled) return false;
        return !NavMesh.pathPending && AgentStopping();
    }
    protected bool AgentStopping()
    {
        if (!NavMesh.enabled) return false;
        return NavMesh.remainingDistance <= NavMesh.stoppingDistance;
    }
    protected override IEnumerator CameraZoomin()
    {
        Transform cam = MyTransform.FindChild("Camera");
        SoundManager.instace.InGameSound(CDefineManager.SD_inPlayer_Walk, false, false);
        while (true)
        {
            // Moves forward 0.1 per tick of about 0.01 s. Starting from z = -7, it reaches -1
            // after about 60 ticks.
            cam.localPosition += new Vector3(0f, 0f, 0.1f);
            if (cam.localPosition.z >= -1f)
            {
                DoReady();
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    protected override IEnumerator CameraZoomOut()
    {
        Transform cam = MyTransform.FindChild("Camera");
        // -1 has every layer bit set, so subtracting the UI bit renders every layer except UI.
        cam.GetComponent<Camera>().cullingMask = -1 - (1 << LayerMask.NameToLayer("UI")); ;
        CurAnim.enabled = true;
        CurAnim.Play("Base Layer.Player_Wait");
        SoundManager.instace.InGameSound(CDefineManager.SD_inPlayer_Walk, false, false);
        CBlackScreen screen = MyTransform.FindChild("Camera/BlackScreen").gameObject.GetComponent<CBlackScreen>();
        screen.StartCoroutine("FadinSeq1", 0.02f);
        while (true)
        {
            cam.localPosition -= new Vector3(0f, 0f, 0.1f);
            // The mirror of CameraZoomin. It steps back 0.1 per tick until z reaches -7, then
            // calls DoEnd.
            if (cam.localPosition.z <= -7f)
            {
                DoEnd();
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
