// Stand-in for the Unity engine (not Unity's code): plain physics in which every collider is an
// axis-aligned box. A body moves one axis at a time (x, z, then y); a move that runs into another
// box is taken back to the last free point on that axis and the body stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
		public float staticFriction;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial material;

		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)) / 2;
			min = transform.position - half;
			max = transform.position + half;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			velocity = motion / Time.deltaTime;
			Box(out Vector3 min, out _);
			transform.position += motion;
			float floor = float.NegativeInfinity;
			foreach (Collider c in Engine.Live<Collider>())
			{
				c.Box(out _, out Vector3 top);
				// Only downward moves are stopped, by surfaces whose tops were at or below the
				// controller's bottom, whereas Unity's controller also blocks sideways and upward
				// moves.
				if (motion.y < 0 && c.gameObject != gameObject && !c.isTrigger && top.y <= min.y + 0.001f && Physics.Overlap(this, c))
				{
					floor = Math.Max(floor, top.y);
				}
			}
			isGrounded = floor > float.NegativeInfinity;
			if (isGrounded)
			{
				transform.position += new Vector3(0, floor - min.y - motion.y, 0);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 position => transform.position;

		public void AddForce(Vector3 force)
		{
			// No mass and a fixed 0.02 s step: this matches Unity's default force mode only for
			// mass 1 at the default fixed timestep.
			velocity += force * 0.02f;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			// The position is ignored, so no spin results, whereas Unity also applies torque from
			// its offset to the centre of mass.
			AddForce(force);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Rigidbody rigidbody => collider.GetComponentInParent<Rigidbody>();
		public Transform transform => rigidbody ? rigidbody.transform : collider.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Rigidbody, Collider)> contacts = new HashSet<(Rigidbody, Collider)>();
		internal static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Engine.Live<Collider>())
			{
				c.Box(out Vector3 min, out Vector3 max);
				float near = 0, far = float.PositiveInfinity;
				bool inside = true;
				for (int a = 0; a < 3; a++)
				{
					float from = ray.origin[a], step = ray.direction[a];
					inside &= from > min[a] && from < max[a];
					if (step == 0)
					{
						far = from < min[a] || from > max[a] ? -1 : far;
						continue;
					}
					float t1 = (min[a] - from) / step, t2 = (max[a] - from) / step;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near <= maxDistance)
				{
					maxDistance = near;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(near), distance = near };
				}
			}
			return hitInfo.collider;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 aMin, out Vector3 aMax);
			b.Box(out Vector3 bMin, out Vector3 bMax);
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		internal static void Step(float deltaTime)
		{
			List<Collider> colliders = Engine.Live<Collider>();
			HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();
			foreach (Rigidbody body in Engine.Live<Rigidbody>().Where(b => !b.isKinematic))
			{
				if (body.useGravity)
				{
					body.velocity += gravity * deltaTime;
				}
				List<Collider> own = colliders.Where(c => !c.isTrigger && c.GetComponentInParent<Rigidbody>() == body).ToList();
				foreach (int axis in new[] { 0, 2, 1 })
				{
					Vector3 from = body.transform.position, step = Vector3.zero;
					step[axis] = body.velocity[axis] * deltaTime;
					if (step[axis] == 0)
					{
						continue;
					}
					body.transform.position = from + step;
					List<Collider> hits = Blocking(own, colliders);
					if (hits.Count == 0)
					{
						continue;
					}
					float free = 0, blocked = 1;
					for (int i = 0; i < 16; i++)
					{
						body.transform.position = from + step * ((free + blocked) / 2);
						if (Blocking(own, colliders).Count == 0)
						{
							free = (free + blocked) / 2;
						}
						else
						{
							blocked = (free + blocked) / 2;
						}
					}
					body.transform.position = from + step * free;
					body.velocity = Vector3.zero;
					foreach (Collider c in hits.Where(c => touching.Add((body, c)) && !contacts.Contains((body, c))))
					{
						// Sent with no argument, whereas Unity passes a Collision describing the
						// contact.
						Engine.Send(body.gameObject, "OnCollisionEnter");
						Engine.Send(c.gameObject, "OnCollisionEnter");
					}
				}
			}
			contacts = touching;
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Any pair with a trigger counts here, whereas Unity sends trigger messages
					// only when at least one of the two has a Rigidbody.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
					{
						overlapping.Add((a, b));
					}
				}
			}
			foreach (var (a, b) in overlapping)
			{
				Touch(a, b, triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (var (a, b) in triggers.Where(p => !overlapping.Contains(p)))
			{
				Touch(a, b, "OnTriggerExit");
			}
			triggers = overlapping;
		}

		static List<Collider> Blocking(List<Collider> own, List<Collider> colliders)
		{
			return colliders.Where(c => !c.isTrigger && !own.Contains(c) && own.Any(o => Overlap(o, c))).ToList();
		}

		static void Touch(Collider a, Collider b, string message)
		{
			Engine.Send(a.gameObject, message, b);
			Engine.Send(b.gameObject, message, a);
		}
	}
}
