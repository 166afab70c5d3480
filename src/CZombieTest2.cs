/*
 * Walks an Animator-driven character along the Link objects in order, pacing each step by the
 * animation's root speed. Start aims a NavMeshAgent at the particle object with rotation updates
 * off, but OnAnimatorMove sets the position directly.
 */
using UnityEngine;
 

public class CZombieTest2 : MonoBehaviour
{
     
    private float speed = 2;

    public GameObject particle;
    protected NavMeshAgent agent;
    protected Animator animator;

    public GameObject[] Link;

    private Animator m_Animator;
    private int m_SpeedId = 0;
    private int m_AgularSpeedId = 0;
    private int m_DirectionId = 0;
    private Transform TargetObject;
    private int TargetPointCounts;
    private CZombieBase.SRootData Rootdata;
    private bool bEnd;
    private int nCacheIndex = 0;
    private bool Hight = false;
    private float dist;
    private Vector3 deltaPosition;

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.updateRotation = false;

        animator = GetComponent<Animator>();

        m_Animator = animator;
        m_SpeedId = Animator.StringToHash("Speed");
        m_AgularSpeedId = Animator.StringToHash("AngularSpeed");
        m_DirectionId = Animator.StringToHash("Direction");
        agent.destination = particle.transform.position;
    }

    protected float XYZSqrMagnitude(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;
        float dy = b.y - a.y;
        float dz = b.z - a.z;
        return dx * dx + dy * dy + dz * dz;
    }


    void OnAnimatorMove()
    {
        // Root-motion speed per second (none in a frame with no time, e.g. paused); the distance to
        // move this frame is then scaled by speed.
        deltaPosition = Time.deltaTime > 0 ? m_Animator.deltaPosition / Time.deltaTime : Vector3.zero;

        // Squared distance, so the 1.0 threshold below is one unit.
        dist = XYZSqrMagnitude(transform.position, Link[nCacheIndex].transform.position);

        // For example, root speed 1.5 units/s with speed 2 and a 0.02 s frame moves 0.06 units
        // toward the link.
        transform.position = Vector3.MoveTowards(transform.position, Link[nCacheIndex].transform.position, Time.deltaTime * deltaPosition.magnitude * speed);

        // Advances only before the last link. A next link lower than the current one sets speed 5
        // and state UP; otherwise speed 2 and Walk.
        if (dist <= 1.0f && nCacheIndex < Link.Length - 1)
        {
            if(Link[nCacheIndex].transform.position.y > Link[nCacheIndex+1].transform.position.y)
            {
                speed = 5;
                nCacheIndex++;
                m_Animator.SetInteger("State", (int)ZombieState.UP);
            }
            else
            {
                speed = 2;
                nCacheIndex++;
                m_Animator.SetInteger("State", (int)ZombieState.Walk);

            }
            
        }

        // The lower bound equals the value itself, so this only caps the index at the last link.
        nCacheIndex = Mathf.Clamp(nCacheIndex, nCacheIndex, Link.Length - 1);
    }
}
