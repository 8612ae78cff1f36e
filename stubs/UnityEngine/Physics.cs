// Stand-in for the Unity engine: box colliders, raycasts and rigidbodies that move under force and
// drag. There is no collision response and no gravity.

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, ~(1 << 2));
		}
		// The nearest enabled, solid collider of an active object in the mask's layers; a collider
		// that holds the origin is not hit, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Engine.Cast(origin, direction, maxDistance, layerMask, false, out hitInfo);
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force += f; }

		internal void Step(float dt)
		{
			velocity += force / mass * dt;
			force = Vector3.zero;
			transform.position += velocity * dt;
			velocity *= 1f - drag * dt;
		}
	}
}
