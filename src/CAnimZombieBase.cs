/*
 * Holds the shared state for zombies driven by the legacy Animation component and a NavMeshAgent.
 * That state is a route of waypoint children fetched per spawn index, the walk and object targets,
 * a starting-height state and health values. Set wires the route from CRootRespawnManager and
 * SetInfo stores the combat numbers. Subclasses override OnHight, OnLand, TargetWalkLocation and
 * DoDeath, and build their steering each physics step from GetLocalRoot and the two
 * squared-distance helpers.
 */
using UnityEngine;
using System.Collections;


public class CAnimZombieBase : MonoBehaviour
{
    protected enum EZombieAnim
    {
        None,
        Wait1,
        Walk1,
        Run1,
        Damage1,
        Attack1,
        Death1,
        Climb1,
        Standup1,
    }

    public struct SObjBaseData
    {
        public Transform walkTarget;
        public Transform objectTarget;
    }

    public struct SRootData
    {
        public int currentIndex;
        public float dist;
        public Vector3 vec;
        public Vector3 dir;
        public Vector3 next;
    }

    protected Transform MoveRootBase;
    protected int MoveRootMax;
    protected GameObject MyBaseObject;
    protected Transform MyTransform;
    protected Transform MyTargetPoint;
    protected SRootData Rootdata;
    protected SObjBaseData ObjData;
    protected CZombieRespawn.EZombieStartingPoint HightState;
    protected EZombieAnim eZombieAnim;
    protected Animation Anim;
    protected NavMeshAgent NavAgent;
    protected bool bFallEnd;

    protected float Power;
    protected int Motion;

    public float Health;
    public float HealthMax;
    public float NotDeath;

    protected virtual void Awake()
    {
        // Requires the first child to carry the Animation component and a child named
        // "zombie_ModelTest". Without that child FindChild yields null and reading gameObject
        // throws.
        Anim = transform.GetChild(0).GetComponent<Animation>();
        NavAgent = GetComponent<NavMeshAgent>();
        MyTransform = transform;
        MyBaseObject = MyTransform.FindChild("zombie_ModelTest").gameObject;
    }

    protected virtual void Start()
    {

    }

    /// <summary>
    /// Turns the transform to face a world position horizontally: the height difference is dropped
    /// before LookRotation, so the zombie only yaws. The value returned is always identity.
    /// </summary>
    protected virtual Quaternion RotateTowards(Vector3 dir)
    {
        dir = dir - MyTransform.position;
        dir.y = 0;

        Quaternion currentRotation = MyTransform.rotation;
        Quaternion toTarget = Quaternion.LookRotation(dir);

        Vector3 currentEuler = currentRotation.eulerAngles;
        currentEuler.z = 0;
        currentEuler.x = 0;
        currentRotation = Quaternion.Euler(currentEuler);

        MyTransform.rotation = toTarget;

        return Quaternion.identity;
    }

    /// <summary>
    /// Gives the route waypoint at nextIndex, or Vector3.zero when there is no route or it is
    /// empty. An index at or past the child count falls back to child MoveRootMax-1, so with 3
    /// waypoints the indexes 3, 4 and up all return the last one.
    /// </summary>
    protected virtual Vector3 GetLocalRoot(ref int nextIndex)
    {
        if (MoveRootBase == null)
        {
            return Vector3.zero;
        }

        if (MoveRootBase.childCount > 0)
        {
            if (MoveRootBase.childCount <= nextIndex)
            {
                return MoveRootBase.GetChild(MoveRootMax-1).position;
            }

            return MoveRootBase.GetChild(nextIndex).position;
        }

        return Vector3.zero;
    }

    public virtual void Set(int motion, int spawnIdx, CZombieRespawn.EZombieStartingPoint hight)
    {
        HightState = hight;
      
        MoveRootBase = CRootRespawnManager.Instance.GetRootBuffer(spawnIdx);
        MoveRootMax = CRootRespawnManager.Instance.GetRootBufferCount(spawnIdx);
    }

    public virtual void SetInfo(float power, float health, int motion, int notDeath)
    {
        Power = power;
        Health = health;
        HealthMax = Health;
        NotDeath = notDeath;
        Motion = motion;
    }

    /// <summary>
    /// Horizontal squared distance with height ignored, so thresholds are squared: 5 means about
    /// 2.24 units.
    /// </summary>
    protected float XZSqrMagnitude(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;
        float dz = b.z - a.z;
        return dx * dx + dz * dz;
    }

    protected float XYZSqrMagnitude(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;
        float dy = b.y - a.y;
        float dz = b.z - a.z;
        return dx * dx + dy * dy + dz * dz;
    }

    public virtual void OnHight()
    {

    }

    public virtual void OnLand()
    {
        
    }
      
    protected virtual void TargetWalkLocation()
    {
      
    }

    protected virtual void DoDeath()
    {

    }

    /// <summary>
    /// Only reacts once health is already at or below zero, by calling DoDeath; Health itself is
    /// not changed here.
    /// </summary>
    public virtual void DoDamage(ref string hitName)
    {
        if (Health <= 0)
        {
            DoDeath();
            return;
        }
    }

    protected IEnumerator DamageAnim()
    {
        NavAgent.enabled = false;
        yield return new WaitForSeconds(1.0f);
    }

      
    public void SetHealth(float damage)
    {
       
    }
}
