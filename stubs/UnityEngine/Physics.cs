// Stand-in for the Unity engine: simple colliders, rigidbodies, the character controller, rays and triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
		/// <summary>
		/// Gives the collider's own transform, while Unity gives the transform of the attached
		/// rigidbody when the hit collider has one.
		/// </summary>
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		internal Collider m_Collider;
		public GameObject gameObject { get { return m_Collider.gameObject; } }
	}

	/// Every shape is a capsule (a segment swept by a radius) or an oriented box, in world space.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null)
						return r;
				}
				return null;
			}
		}

		internal virtual bool IsBox { get { return false; } }
		internal virtual void Segment(out Vector3 a, out Vector3 b, out float radius) { a = b = transform.position; radius = 0; }
		internal virtual Vector3 BoxHalf { get { return Vector3.zero; } }
		internal virtual Vector3 BoxCenter { get { return transform.position; } }

		/// Closest point of this shape to p.
		internal Vector3 ClosestPoint(Vector3 p)
		{
			if (IsBox)
			{
				Quaternion rot = transform.rotation;
				Vector3 local = Quaternion.Inverse(rot) * (p - BoxCenter);
				Vector3 h = BoxHalf;
				local = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
				return BoxCenter + rot * local;
			}
			Vector3 a, b;
			float r;
			Segment(out a, out b, out r);
			Vector3 c = Physics.ClosestOnSegment(a, b, p);
			Vector3 d = p - c;
			return d.magnitude <= r ? p : c + d.normalized * r;
		}

		internal float BoundRadius()
		{
			if (IsBox)
				return BoxHalf.magnitude;
			Vector3 a, b;
			float r;
			Segment(out a, out b, out r);
			return (a - b).magnitude * 0.5f + r;
		}

		internal Vector3 BoundCenter()
		{
			if (IsBox)
				return BoxCenter;
			Vector3 a, b;
			float r;
			Segment(out a, out b, out r);
			return (a + b) * 0.5f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool IsBox { get { return true; } }
		internal override Vector3 BoxHalf { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f; } }
		internal override Vector3 BoxCenter { get { return transform.TransformPoint(center); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			a = b = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Physics.Capsule(transform, center, radius, height, direction, out a, out b, out r);
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		Vector3 m_Velocity;
		int m_MoveFrame = -10;

		/// The last move's velocity, zero once a frame passes without a move.
		public Vector3 velocity { get { return World.s_Frame - m_MoveFrame <= 1 ? m_Velocity : Vector3.zero; } }

		/// Moves the controller and sets its velocity; nothing stops it.
		public void Move(Vector3 motion)
		{
			// Returns nothing, while Unity's Move returns CollisionFlags. The motion is applied in
			// full, without the slope, step-offset or collision handling that Unity performs.
			transform.position = transform.position + motion;
			float dt = Time.deltaTime;
			m_Velocity = dt > 0 ? motion * (1f / dt) : Vector3.zero;
			m_MoveFrame = World.s_Frame;
		}

		internal override void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Physics.Capsule(transform, center, radius, height, 1, out a, out b, out r);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public bool isKinematic;
		/// <summary>
		/// Defaults to false here, while a new Rigidbody in Unity has useGravity set to true.
		/// </summary>
		public bool useGravity;
		public float mass = 1f;
		public float drag;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			switch (mode)
			{
			case ForceMode.Force: velocity = velocity + force * (Time.fixedDeltaTime / mass); break;
			case ForceMode.Acceleration: velocity = velocity + force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity = velocity + force * (1f / mass); break;
			default: velocity = velocity + force; break;
			}
		}

		/// <summary>
		/// Empty body: torque is ignored and bodies never spin, while Unity changes the angular
		/// velocity.
		/// </summary>
		public void AddTorque(Vector3 torque) { }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (isKinematic || dist > explosionRadius)
				return;
			Vector3 dir = (d + Vector3.up * upwardsModifier).normalized;
			// Applied as an impulse, while Unity's four-argument AddExplosionForce uses
			// ForceMode.Force.
			AddForce(dir * (explosionForce * (1f - dist / Math.Max(explosionRadius, 1e-4f))), ForceMode.Impulse);
		}
	}

	/// Rays do not hit a shape they start inside, as in the engine.
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public const int AllLayers = -1;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static HashSet<long> s_Contacts = new HashSet<long>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> s_ContactPairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		internal static void ClearContacts()
		{
			s_Contacts.Clear();
			s_ContactPairs.Clear();
		}

		internal static void Capsule(Transform t, Vector3 center, float radius, float height, int direction, out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = t.lossyScale;
			Vector3 axis = direction == 0 ? Vector3.right : (direction == 2 ? Vector3.forward : Vector3.up);
			float axisScale = Math.Abs(direction == 0 ? s.x : (direction == 2 ? s.z : s.y));
			float radScale = direction == 0 ? Math.Max(Math.Abs(s.y), Math.Abs(s.z)) : (direction == 2 ? Math.Max(Math.Abs(s.x), Math.Abs(s.y)) : Math.Max(Math.Abs(s.x), Math.Abs(s.z)));
			r = radius * radScale;
			float half = Math.Max(0f, height * axisScale * 0.5f - r);
			Vector3 c = t.TransformPoint(center);
			Vector3 w = t.rotation * axis;
			a = c - w * half;
			b = c + w * half;
		}

		internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = ab.sqrMagnitude;
			if (len < 1e-10f)
				return a;
			float t = Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
			return a + ab * t;
		}

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in World.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_Components)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && !col.m_Destroyed)
						yield return col;
				}
			}
		}

		static bool InMask(Collider c, int layerMask) { return (layerMask & (1 << c.gameObject.layer)) != 0; }

		/// Distance between two shapes (0 or less when they touch).
		internal static float Gap(Collider x, Collider y)
		{
			if (x.IsBox && y.IsBox)
			{
				// boxes: compare the axis-aligned bounds of both
				Vector3 ex = Extent(x), ey = Extent(y);
				Vector3 d = x.BoxCenter - y.BoxCenter;
				float gx = Math.Abs(d.x) - ex.x - ey.x, gy = Math.Abs(d.y) - ex.y - ey.y, gz = Math.Abs(d.z) - ex.z - ey.z;
				return Math.Max(gx, Math.Max(gy, gz));
			}
			if (x.IsBox)
			{
				Collider t = x;
				x = y;
				y = t;
			}
			Vector3 a, b;
			float r;
			x.Segment(out a, out b, out r);
			float best = float.MaxValue;
			int steps = (a - b).sqrMagnitude < 1e-8f ? 0 : 8;
			for (int i = 0; i <= steps; i++)
			{
				Vector3 p = steps == 0 ? a : a + (b - a) * ((float)i / steps);
				if (!y.IsBox)
				{
					Vector3 ya, yb;
					float yr;
					y.Segment(out ya, out yb, out yr);
					best = Math.Min(best, (p - ClosestOnSegment(ya, yb, p)).magnitude - yr - r);
				}
				else
					best = Math.Min(best, (p - y.ClosestPoint(p)).magnitude - r);
			}
			return best;
		}

		static Vector3 Extent(Collider box)
		{
			Vector3 h = box.BoxHalf;
			Quaternion q = box.transform.rotation;
			Vector3 ax = q * new Vector3(h.x, 0, 0), ay = q * new Vector3(0, h.y, 0), az = q * new Vector3(0, 0, h.z);
			return new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
		}

		static bool Moves(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

		static void Send(Collider self, string message, object arg)
		{
			World.MessageObject(self.gameObject, message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
				World.MessageObject(body.gameObject, message, arg);
		}

		/// One fixed step: bodies move by their velocity, then overlapping pairs get their messages.
		internal static void Step(float dt)
		{
			foreach (GameObject go in World.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
					continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic)
					continue;
				if (rb.useGravity)
					rb.velocity = rb.velocity + gravity * dt;
				if (rb.drag > 0)
					rb.velocity = rb.velocity * Math.Max(0f, 1f - rb.drag * dt);
				// Bodies only drift by velocity, gravity and drag, and their rotation never
				// changes. Solid colliders are never pushed apart as Unity's solver would push
				// them.
				go.transform.position = go.transform.position + rb.velocity * dt;
			}

			List<Collider> all = new List<Collider>(Colliders());
			HashSet<long> now = new HashSet<long>();
			Dictionary<long, KeyValuePair<Collider, Collider>> pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				Collider x = all[i];
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider y = all[j];
					if (x.gameObject == y.gameObject)
						continue;
					bool trigger = x.isTrigger || y.isTrigger;
					if (trigger ? !(Moves(x) || Moves(y)) : (x.attachedRigidbody == null && y.attachedRigidbody == null))
						continue;
					if (x.attachedRigidbody != null && x.attachedRigidbody == y.attachedRigidbody)
						continue;
					if ((x.BoundCenter() - y.BoundCenter()).magnitude > x.BoundRadius() + y.BoundRadius())
						continue;
					if (Gap(x, y) > 0)
						continue;
					long key = ((long)Math.Min(x.m_InstanceID, y.m_InstanceID) << 32) | (uint)Math.Max(x.m_InstanceID, y.m_InstanceID);
					now.Add(key);
					pairs[key] = new KeyValuePair<Collider, Collider>(x, y);
				}
			}
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in pairs)
			{
				Collider x = p.Value.Key, y = p.Value.Value;
				bool entered = !s_Contacts.Contains(p.Key);
				if (x.isTrigger || y.isTrigger)
				{
					string m = entered ? "OnTriggerEnter" : "OnTriggerStay";
					Send(x, m, y);
					if (!y.m_Destroyed && !x.m_Destroyed)
						Send(y, m, x);
				}
				else
				{
					string m = entered ? "OnCollisionEnter" : "OnCollisionStay";
					Send(x, m, new Collision { m_Collider = y });
					if (!y.m_Destroyed && !x.m_Destroyed)
						Send(y, m, new Collision { m_Collider = x });
				}
			}
			foreach (long key in s_Contacts)
			{
				if (now.Contains(key))
					continue;
				KeyValuePair<Collider, Collider> p = s_ContactPairs[key];
				// Only trigger pairs get an exit message, while Unity also sends OnCollisionExit
				// when solid colliders separate.
				if (p.Key.m_Destroyed || p.Value.m_Destroyed || !(p.Key.isTrigger || p.Value.isTrigger))
					continue;
				Send(p.Key, "OnTriggerExit", p.Value);
				if (!p.Key.m_Destroyed && !p.Value.m_Destroyed)
					Send(p.Value, "OnTriggerExit", p.Key);
			}
			s_Contacts = now;
			s_ContactPairs = pairs;
		}

		// ---------------------------------------------------------------- queries

		static bool RayShape(Ray ray, Collider c, float maxDistance, out float dist)
		{
			dist = 0;
			if (c.IsBox)
			{
				Quaternion inv = Quaternion.Inverse(c.transform.rotation);
				Vector3 o = inv * (ray.origin - c.BoxCenter);
				Vector3 d = inv * ray.direction;
				Vector3 h = c.BoxHalf;
				if (Math.Abs(o.x) <= h.x && Math.Abs(o.y) <= h.y && Math.Abs(o.z) <= h.z)
					return false;
				float tmin = 0f, tmax = maxDistance;
				float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(ds[i]) < 1e-8f)
					{
						if (os[i] < -hs[i] || os[i] > hs[i])
							return false;
						continue;
					}
					float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
					if (t1 > t2)
					{
						float t = t1;
						t1 = t2;
						t2 = t;
					}
					tmin = Math.Max(tmin, t1);
					tmax = Math.Min(tmax, t2);
					if (tmin > tmax)
						return false;
				}
				dist = tmin;
				return true;
			}
			Vector3 a, b;
			float r;
			c.Segment(out a, out b, out r);
			if ((ray.origin - ClosestOnSegment(a, b, ray.origin)).magnitude <= r)
				return false;
			// march along the ray; the step is small against the radius, then refine
			float step = Math.Max(0.02f, r * 0.25f);
			for (float t = 0; t <= maxDistance; t += step)
			{
				Vector3 p = ray.GetPoint(t);
				if ((p - ClosestOnSegment(a, b, p)).magnitude <= r)
				{
					float lo = Math.Max(0, t - step), hi = t;
					for (int k = 0; k < 12; k++)
					{
						float mid = (lo + hi) * 0.5f;
						Vector3 q = ray.GetPoint(mid);
						if ((q - ClosestOnSegment(a, b, q)).magnitude <= r)
							hi = mid;
						else
							lo = mid;
					}
					dist = hi;
					return true;
				}
			}
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if (!InMask(c, layerMask))
					continue;
				if ((ray.origin - c.BoundCenter()).magnitude > distance + c.BoundRadius())
					continue;
				float d;
				// The ray length is capped at 100000 here, while Unity puts no such cap on an
				// infinite-distance raycast.
				if (RayShape(ray, c, Math.Min(distance, 100000f), out d) && d < best)
				{
					best = d;
					hitInfo.collider = c;
					hitInfo.point = ray.GetPoint(d);
					// The normal points from the shape's bound center to the hit point, not along
					// the surface as in Unity, so a ray striking a box face off-center gets a
					// slanted normal.
					Vector3 n = hitInfo.point - c.BoundCenter();
					hitInfo.normal = n.sqrMagnitude > 1e-8f ? n.normalized : -ray.direction;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Colliders())
				if (InMask(c, layerMask) && (c.ClosestPoint(position) - position).magnitude <= radius)
					list.Add(c);
			return list.ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
	}
}
