// Stand-in for Unity's Physics, RaycastHit, colliders, Collision, Rigidbody and CharacterController. There is no
// geometry and no simulation: a ray hits nothing unless the host aimed it (Physics.AimNextRay), bodies keep the
// velocity they are given without moving, and contacts happen only when the host sends OnCollisionEnter itself.
using System;

namespace UnityEngine
{
	public static partial class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);	// every layer but "Ignore Raycast"

		static Collider aimTarget;
		static Vector3 aimPoint;
		static int aimRays;

		/// <summary>Host: the next ray (or the next `rays` rays) hits target at point, if its distance and layer mask let it.</summary>
		public static void AimNextRay(Collider target, Vector3 point, int rays = 1) { aimTarget = target; aimPoint = point; aimRays = rays; }
		public static void ClearAim() { aimTarget = null; aimRays = 0; }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			if (aimRays <= 0) return false;
			Collider target = aimTarget;
			if (--aimRays == 0) aimTarget = null;
			if (target == null || !target.enabled || !target.gameObject.activeInHierarchy) return false;
			if ((layerMask & (1 << target.gameObject.layer)) == 0) return false;
			float d = (aimPoint - origin).magnitude;
			if (d > distance) return false;
			hitInfo = new RaycastHit { collider = target, point = aimPoint, normal = -direction.normalized, distance = d };
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public partial class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}
	public partial class BoxCollider : Collider { }
	public partial class SphereCollider : Collider { }

	/// <summary>What OnCollisionEnter receives; the host builds it when it sends a contact.</summary>
	public partial class Collision
	{
		public Collision() { }
		public Collision(Collider other) { collider = other; }
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;
		/// <summary>A force over one fixed step (ForceMode.Force): velocity += force * fixedDeltaTime / mass. Nothing moves the body.</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
	}

	public partial class CharacterController : Collider
	{
		/// <summary>No ground to leave: always grounded.</summary>
		public bool isGrounded { get { return true; } }
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}
}
