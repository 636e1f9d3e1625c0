// Stand-in for the Unity engine's transforms and physics, no engine: parents carry their children,
// rigidbodies move by their velocity, box colliders report the overlaps that begin, and a ray finds
// the nearest box. There are no forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		// A new parent keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody)
						return t.rigidbody;
				return null;
			}
		}
	}

	// The world box: centre and size, rotation ignored.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	// Takes no part in overlaps; its torques are only stored, and rpm follows its rigidbody's speed.
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm { get { return attachedRigidbody.velocity.magnitude / (2 * (float)Math.PI * radius) * 60; } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static Collider[] Boxes() { return Engine.All<Collider>().Where(c => !(c is WheelCollider)).ToArray(); }

		// Moves the rigidbodies, then tells both objects of each overlap that begins where one side has
		// a rigidbody: OnTriggerEnter if either is a trigger, else OnCollisionEnter.
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.All<Rigidbody>())
				if (!body.isKinematic)
					body.transform.position = body.transform.position + body.velocity * dt;
			Collider[] boxes = Boxes();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Tuple<Collider, Collider>> begun = new List<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb || !a.bounds.Intersects(b.bounds))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!touching.Contains(pair))
						begun.Add(pair);
				}
			touching = now;
			foreach (Tuple<Collider, Collider> p in begun)
				if (p.Item1.isTrigger || p.Item2.isTrigger)
				{
					p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2);
					p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1);
				}
				else
				{
					p.Item1.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = p.Item2.gameObject });
					p.Item2.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = p.Item1.gameObject });
				}
		}

		// The nearest box that the ray enters within the distance; a box around its start is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Boxes())
			{
				Bounds b = c.bounds;
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					if (float.IsNaN(t1) || float.IsNaN(t2))
						t1 = t2 = float.MinValue;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near <= maxDistance && near < best)
				{
					best = near;
					hitInfo.point = origin + d * near;
				}
			}
			return best < float.MaxValue;
		}
	}
}
