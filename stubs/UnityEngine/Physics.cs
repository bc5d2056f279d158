// Stand-in for the engine's physics (not the engine's code): forces change velocities as one physics step
// would, but nothing moves by itself; the host delivers contacts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component
	{
		const float step = 0.02f;
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) velocity += (mode == ForceMode.Force ? force / mass : force) * step;
		}

		public void AddTorque(float x, float y, float z)
		{
			if (!isKinematic) angularVelocity += new Vector3(x, y, z) * (step / mass);
		}

		// Pushes away from the position, lifted by upwardsModifier, falling off to nothing at the radius.
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - (position - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance(transform.position, position);
			if (distance > radius) return;
			AddForce((away == Vector3.zero ? Vector3.up : away.normalized) * force * (1 - distance / radius));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
		public float breakForce = float.PositiveInfinity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public static class Physics
	{
		// Enabled colliders of active scene objects that touch the sphere.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Host.Objects())
				foreach (Component k in go.components)
				{
					Collider c = k as Collider;
					if (!c || !c.enabled) continue;
					SphereCollider sphere = c as SphereCollider;
					Vector3 centre = sphere ? go.transform.position + go.transform.rotation * Vector3.Scale(go.transform.localScale, sphere.center) : go.transform.position;
					if (Vector3.Distance(centre, position) <= radius + (sphere ? sphere.radius : 0)) found.Add(c);
				}
			return found.ToArray();
		}
	}
}
