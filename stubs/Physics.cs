// Stand-in for the Unity engine's physics (UnityEngine.Rigidbody, Collider, CapsuleCollider,
// Collision, RaycastHit, Physics, Terrain), kept plain: a collider is a sphere around its object, a
// body moves by its velocity under gravity and drag, and the terrain is flat ground. Host.cs steps it.
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 position {
			get => transform.position;
			set => transform.position = value;
		}

		public void AddForce (Vector3 force) => velocity += force / mass * Host.FrameTime;

		// FreezeAll holds the body where it is.
		public void MovePosition (Vector3 position)
		{
			if (constraints != RigidbodyConstraints.FreezeAll)
				transform.position = position;
		}

		internal void Step (float dt)
		{
			if (constraints == RigidbodyConstraints.FreezeAll) {
				velocity = Vector3.zero;
				return;
			}
			if (useGravity)
				velocity.y -= 9.81f * dt;
			velocity *= System.Math.Max (0, 1 - drag * dt);
			Vector3 p = position + velocity * dt;
			Terrain ground = Terrain.activeTerrain;
			if (ground && p.y < ground.SampleHeight (p)) {
				p.y = ground.SampleHeight (p);
				velocity.y = System.Math.Max (0, velocity.y);
			}
			position = p;
		}
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public int direction = 1;
		public Vector3 center;
	}

	public class Collision
	{
		// The other object's collider.
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics
	{
		// The nearest collider along the ray; one that holds the origin is passed over, as in Unity.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0)
				return false;
			float nearest = maxDistance;
			foreach (Collider collider in Host.Colliders ()) {
				Vector3 centre = collider.transform.position, oc = origin - centre;
				float rr = collider.radius * collider.radius, b = Vector3.Dot (oc, d), disc = b * b - (oc.sqrMagnitude - rr);
				if (oc.sqrMagnitude <= rr || disc < 0)
					continue;
				float t = -b - System.MathF.Sqrt (disc);
				if (t < 0 || t > nearest)
					continue;
				nearest = t;
				Vector3 point = origin + d * t;
				hitInfo = new RaycastHit { point = point, normal = (point - centre).normalized, collider = collider };
			}
			return hitInfo.collider != null;
		}
	}

	public class Terrain : Component
	{
		public static Terrain activeTerrain => Host.Live ().Select (g => g.GetComponent<Terrain> ()).FirstOrDefault (t => t != null);

		// Flat ground at the terrain's own height.
		public float SampleHeight (Vector3 worldPosition) => transform.position.y;
	}
}
