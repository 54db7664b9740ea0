// Stand-in for the Unity engine's physics parts (Rigidbody, Collider, WheelCollider, PhysicMaterial,
// Physics.Raycast): plain state that the engine's solver would set, with the few rules the scripts rely
// on. There is no solver: the host moves bodies and hands over trigger contacts (Engine.TriggerEnter).
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;
		public float angularDrag = 0.05f;

		/// <summary>A force changes the velocity by force over mass for this step.</summary>
		public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
	}

	public class PhysicMaterial : Object { }

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider : Component
	{
		public PhysicMaterial sharedMaterial;
		public Vector3 size = Vector3.one;
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
		public float sprungMass;
		public float forceAppPointDistance;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500, targetPosition = 0.5f };

		/// <summary>The wheel's pose is its transform's: there is no suspension travel here.</summary>
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position;
			quat = transform.rotation;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest active collider whose box the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float melhor = float.MaxValue;
			foreach (var c in Engine.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<Collider>()).ToList())
				if (c.bounds.IntersectRay(origin, direction.normalized, out float d) && d < melhor)
				{
					melhor = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = origin + direction.normalized * d };
				}
			return hitInfo.collider != null;
		}
	}
}
