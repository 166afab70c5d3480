// Stand-in for Unity's NavMeshAgent and OffMeshLinkData. There is no navigation mesh (a renderer-free engine feature
// not rebuilt here): the agent stores its destination and values and never moves the object; it is never on an
// off-mesh link and its path is never pending. remainingDistance is the straight distance to the destination.
using System;

namespace UnityEngine
{
	public struct OffMeshLinkData
	{
		public Vector3 startPos;
		public Vector3 endPos;
	}

	public partial class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;

		public float speed = 3.5f;
		public float stoppingDistance;
		public float acceleration = 8f;
		public float radius = 0.5f;
		public bool updateRotation = true;
		public Vector3 velocity;

		public Vector3 destination
		{
			get { return hasTarget ? target : transform.position; }
			set { target = value; hasTarget = true; }
		}
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		/// <summary>The velocity the agent would like: none, as no path is ever planned.</summary>
		public Vector3 desiredVelocity { get { return Vector3.zero; } }
		public float remainingDistance { get { return hasTarget ? (target - transform.position).magnitude : 0f; } }
		public bool pathPending { get { return false; } }
		public bool isOnOffMeshLink { get { return false; } }
		public OffMeshLinkData currentOffMeshLinkData { get { return new OffMeshLinkData(); } }
	}
}
