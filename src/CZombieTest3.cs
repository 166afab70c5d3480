/*
 * Sends a navigation agent after the particle object, turns the model toward its velocity, and
 * drives an integer animator parameter and a head look-at. Unity calls OnAnimatorMove each frame,
 * which refreshes the destination, sets the speed and turns the model; OnAnimatorIK blends the
 * look-at in. Arrival checks combine AgentDone and AgentStopping, and SetupAgentLocomotion
 * switches between attack and other states from them. FaceWeight and MoveEnd are shared between
 * these callbacks.
 */
using UnityEngine;

public class CZombieTest3 : MonoBehaviour {

    public GameObject particle;
    private Animator m_Animator;
    protected NavMeshAgent Agent;
    private AnimatorStateInfo StateInfo;
    private float FaceWeight;
    private bool MoveEnd;
    private bool MeshLinkEn;
    private Vector3 TargetPos;

    private void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
        m_Animator = GetComponent<Animator>();
        Agent.destination = particle.transform.position;
        StateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
    }

    protected virtual Quaternion RotateTowards( Vector3 dir)
    {
        // A zero velocity (arrived, or no path yet) has no direction: no turn.
        if (dir == Vector3.zero) return Quaternion.identity;
        Quaternion targRot = transform.rotation;
        Quaternion targetRotation = Quaternion.LookRotation(dir);
        // Eases toward the target by 5×deltaTime of the remaining angle; at 60 fps that closes
        // about 8% of the gap per frame.
        targRot = Quaternion.Slerp(targRot, targetRotation, 5 * Time.deltaTime);
        Vector3 euler = targRot.eulerAngles;
        targRot = Quaternion.Euler(euler);
        transform.rotation = targRot;
        return Quaternion.identity;
    }

    protected void SetupAgentLocomotion()
    {
        if (AgentDone())
        {
            MoveEnd = true;
            StateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            // Starts the attack by setting State to 4 unless Attack_4 is already playing.
            if (!StateInfo.IsName("Base Layer.Attack_4"))
                m_Animator.SetInteger("State", 4);
            else
            {
                // Switches State to 1 once the attack clip is more than 80% through.
                if (StateInfo.normalizedTime > 0.8f)
                    m_Animator.SetInteger("State", 1);
            }
        }
        float m_Speed = Agent.desiredVelocity.magnitude;
        Vector3 local = Quaternion.Inverse(transform.rotation) * Agent.desiredVelocity;  //本地轴     
        // Radians times 90/π gives half the heading angle in degrees, so each call turns only
        // halfway toward the desired velocity.
        float angle = Mathf.Atan2(local.x, local.z) * 90 / 3.14159f;
        transform.Rotate(new Vector3(0, angle, 0));
    }

    private void OnAnimatorMove()
    {
        // The speed drops to 1 while crossing an off-mesh link and goes back to 5 on normal
        // navmesh; the link's end point is kept in TargetPos until then.
        if (Agent.isOnOffMeshLink)
        {
            Agent.speed = 1f;
            MeshLinkEn = true;
            TargetPos = Agent.currentOffMeshLinkData.endPos;
        }
        else
        {
            Agent.speed = 5;
            if (MeshLinkEn)
            {
                MeshLinkEn = false;
                TargetPos = particle.transform.position;
            }
        }
        // Reassigned every frame so the agent keeps following the particle if it moves.
        Agent.destination = particle.transform.position;
        RotateTowards(Agent.velocity);
    }

    protected bool AgentDone()
    {
        // A pending path reports an unreliable remainingDistance, so arrival counts only once the
        // path is computed.
        return (!Agent.pathPending && AgentStopping());
    }

    protected bool AgentStopping()
    {
        return Agent.remainingDistance <= Agent.stoppingDistance;
    }

    private void OnAnimatorIK(int layerIndex)
    {
        if (m_Animator && !MoveEnd)
        {
            float distance = Vector3.Magnitude(particle.transform.position - transform.position);
            // Within 55 units the weight rises by 2 per second, so it reaches full strength in
            // half a second, for example about 30 frames at 60 fps. It never goes down again.
            if (distance < 55)
            {
                FaceWeight += Time.deltaTime * 2;
                FaceWeight = Mathf.Clamp(FaceWeight, 0.0f, 1.0f);
            }
            m_Animator.SetLookAtWeight(FaceWeight, 0.0f, 0.7f, 0f, 0.5f);                                  //SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight)
            m_Animator.SetLookAtPosition(particle.transform.position);
        }
    }

}
