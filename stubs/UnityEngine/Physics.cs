// Plain stand-in for the engine's physics, written from the game scripts' callers: bodies move by velocity,
// gravity, drag and forces each fixed step; colliders are boxes or spheres taken from their transform (no
// rotation); overlaps send the collision and trigger messages, and a moving body stops at a solid collider; ray
// casts hit collider bounds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += f * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += f * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += f * (1 / mass); break;
				default: velocity += f; break;
			}
		}
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.TransformDirection(new Vector3(x, y, z))); }
		/// <summary>
		/// Torque here changes angular velocity by the step over mass alone. Unity divides it by
		/// the body's inertia tensor, so a body's shape and size make no difference in this stub.
		/// </summary>
		public void AddRelativeTorque(float x, float y, float z) { angularVelocity += transform.TransformDirection(new Vector3(x, y, z)) * (Time.fixedDeltaTime / mass); }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		/// <summary>
		/// These bounds ignore the object's rotation, unlike Unity, where colliders turn with their
		/// transform.
		/// </summary>
		internal virtual Bounds WorldBounds() { return new Bounds(transform.TransformPoint(center), transform.lossyScale); }
		internal Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.rigidbody is Rigidbody r) return r; return null; }
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds() { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			// A sphere is tested as the cube around it, so its corners touch things that a real
			// sphere in Unity would miss.
			float d = 2 * radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			return new Bounds(transform.TransformPoint(center), new Vector3(d, d, d));
		}
	}

	// Holds its own body to connectedBody (or to the place it was made) until the joint is destroyed.
	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
		internal Vector3 offset;
		internal bool placed;
	}

	internal struct Bounds
	{
		internal Vector3 center, size;
		internal Bounds(Vector3 c, Vector3 s) { center = c; size = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
		internal Vector3 min { get { return center - size * 0.5f; } }
		internal Vector3 max { get { return center + size * 0.5f; } }
		internal bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			foreach (var go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.OfType<Collider>().ToArray())
						if (c.enabled && !c.destroyed) yield return c;
		}

		internal static void Step(float dt)
		{
			foreach (var go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy || !(go.rigidbody is Rigidbody rb)) continue;
				var joint = go.GetComponent<FixedJoint>();
				if (joint != null && joint.connectedBody != null)
				{
					if (!joint.placed) { joint.offset = joint.connectedBody.transform.InverseTransformPoint(rb.transform.position); joint.placed = true; }
					rb.transform.position = joint.connectedBody.transform.TransformPoint(joint.offset);
					rb.velocity = joint.connectedBody.velocity;
					continue;
				}
				if (rb.isKinematic || joint != null || rb.constraints == RigidbodyConstraints.FreezeAll) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
				rb.angularVelocity *= Mathf.Clamp01(1 - rb.angularDrag * dt);
				rb.transform.position += rb.velocity * dt;
				if (rb.angularVelocity.sqrMagnitude > 0)
					rb.transform.rotation = Quaternion.Euler(rb.angularVelocity * (dt * Mathf.Rad2Deg)) * rb.transform.rotation;
			}
			var all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb) continue;
					if (!a.WorldBounds().Intersects(b.WorldBounds())) continue;
					now.Add((a, b));
					bool stay = touching.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						string m = stay ? "OnTriggerStay" : "OnTriggerEnter";
						Tell(a, m, b); Tell(b, m, a);
					}
					else
					{
						string m = stay ? "OnCollisionStay" : "OnCollisionEnter";
						Vector3 rel = (ra ? ra.velocity : Vector3.zero) - (rb ? rb.velocity : Vector3.zero);
						Push(a, b, ra, rb);
						Tell(a, m, new Collision { collider = b, relativeVelocity = rel });
						Tell(b, m, new Collision { collider = a, relativeVelocity = rel });
					}
				}
			// Only trigger pairs get an exit message. Unity also sends OnCollisionExit, which this
			// stub never does.
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a && b) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
			touching = now;
		}

		// A free body touching a solid collider that has no free body stops at its surface, without a bounce: it
		// is moved out along the axis of least overlap and loses the part of its velocity going into it.
		static void Push(Collider a, Collider b, Rigidbody ra, Rigidbody rb)
		{
			// Two free bodies that overlap are left where they are, whereas Unity pushes dynamic
			// bodies apart.
			if (Free(ra) == Free(rb)) return;
			if (Free(rb)) { var c = a; a = b; b = c; ra = rb; }
			Bounds A = a.WorldBounds(), B = b.WorldBounds();
			int k = 0; float least = float.MaxValue, sign = 1;
			for (int i = 0; i < 3; i++)
			{
				float o = Mathf.Min(A.max[i], B.max[i]) - Mathf.Max(A.min[i], B.min[i]);
				if (o < least) { least = o; k = i; sign = A.center[i] < B.center[i] ? -1 : 1; }
			}
			Vector3 axis = k == 0 ? Vector3.right : k == 1 ? Vector3.up : Vector3.forward;
			ra.transform.position += axis * (least * sign);
			float into = Vector3.Dot(ra.velocity, axis) * sign;
			if (into < 0) ra.velocity -= axis * (into * sign);
		}
		static bool Free(Rigidbody r)
		{
			return r != null && !r.isKinematic && r.constraints != RigidbodyConstraints.FreezeAll && r.GetComponent<FixedJoint>() == null;
		}

		// Messages go to the collider's object and, when the body sits on an ancestor, to the body's object.
		static void Tell(Collider c, string message, object arg)
		{
			if (!c) return;
			Engine.Send(c.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
			var rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (var c in Colliders())
			{
				Bounds b = c.WorldBounds();
				// tmin starts at 0, so a ray that starts inside a box hits it at distance 0.
				// Unity's raycasts do not detect colliders that contain the ray's origin.
				float tmin = 0, tmax = best;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					float o = origin[k], dir = d[k], lo = b.min[k], hi = b.max[k];
					if (Mathf.Abs(dir) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin >= best) continue;
				best = tmin;
				hit = new RaycastHit { point = origin + d * tmin, distance = tmin, collider = c };
			}
			return hit.collider != null;
		}
	}
}
