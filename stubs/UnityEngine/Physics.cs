// A stand-in for the Unity engine: plain physics with boxes on the world axes, bodies, resting, contact messages and rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange }
	public enum RigidbodyConstraints { FreezePositionZ = 8 }

	public sealed class Rigidbody : Component
	{
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			// Force mode uses a fixed 0.02 s step and changes the speed at once, while Unity
			// applies it over its fixed timestep at the next physics step.
			velocity += mode == ForceMode.Force ? force * 0.02f / mass : mode == ForceMode.Impulse ? force / mass : force;
		}

		// Turned by the body's rotation.
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
	}

	// A box: centre offset and size on the world axes.
	public sealed class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds { center = transform.position + center, extents = size * 0.5f }; } }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		const float touch = 0.01f;

		static List<Collider> Colliders() { return Host.Objects.SelectMany(g => g.GetComponents<Collider>()).ToList(); }

		static bool Overlap(Bounds a, Bounds b, float slack)
		{
			return Math.Abs(a.center.x - b.center.x) <= a.extents.x + b.extents.x + slack
				&& Math.Abs(a.center.y - b.center.y) <= a.extents.y + b.extents.y + slack
				&& Math.Abs(a.center.z - b.center.z) <= a.extents.z + b.extents.z + slack;
		}

		internal static void Step(float dt)
		{
			List<Collider> all = Colliders();
			foreach (Rigidbody rb in Host.Objects.SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				// Only the exact FreezePositionZ value freezes here, while Unity reads constraints
				// as flags, so combinations of them also freeze.
				if (rb.constraints == RigidbodyConstraints.FreezePositionZ) rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, 0);
				Collider own = rb.collider;
				float bottom = own == null ? 0 : own.bounds.center.y - own.bounds.extents.y;
				rb.transform.position += rb.velocity * dt;
				if (own != null && !own.isTrigger) Rest(rb, own, bottom, all);
			}

			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb) continue;
					if (Overlap(a.bounds, b.bounds, touch)) now.Add(Tuple.Create(a, b));
				}
			foreach (var p in now.Where(p => !contacts.Contains(p)).ToList()) Tell(p, "Enter");
			foreach (var p in contacts.Where(p => !now.Contains(p)).ToList())
				if (p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy) Tell(p, "Exit");
			contacts = now;
		}

		// Stands the body on the solid box beneath it: no downward speed there, and the sideways
		// speed dies out within a few frames.
		static void Rest(Rigidbody rb, Collider own, float bottomBefore, List<Collider> all)
		{
			foreach (Collider s in all)
			{
				if (s.isTrigger || s.attachedRigidbody == rb) continue;
				Bounds a = own.bounds, b = s.bounds;
				float top = b.center.y + b.extents.y;
				if (rb.velocity.y > 0 || bottomBefore < top - touch || a.center.y - a.extents.y > top + touch) continue;
				if (Math.Abs(a.center.x - b.center.x) >= a.extents.x + b.extents.x || Math.Abs(a.center.z - b.center.z) >= a.extents.z + b.extents.z) continue;
				rb.transform.position += new Vector3(0, top - (a.center.y - a.extents.y), 0);
				rb.velocity = new Vector3(rb.velocity.x * 0.5f, 0, rb.velocity.z * 0.5f);
			}
		}

		static void Tell(Tuple<Collider, Collider> p, string phase)
		{
			Collider a = p.Item1, b = p.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, "OnTrigger" + phase, b);
				Send(b, "OnTrigger" + phase, a);
				return;
			}
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if ((ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) return;
			Send(a, "OnCollision" + phase, new Collision { gameObject = b.gameObject });
			Send(b, "OnCollision" + phase, new Collision { gameObject = a.gameObject });
		}

		static void Send(Collider c, string message, object arg)
		{
			foreach (MonoBehaviour m in c.GetComponents<MonoBehaviour>())
				if (c.gameObject.activeInHierarchy && !c.destroyed) Host.Send(m, message, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		// Against the boxes; a box that holds the origin is not hit, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				float near = float.MinValue, far = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
				float[] lo = { b.center.x - b.extents.x, b.center.y - b.extents.y, b.center.z - b.extents.z };
				float[] hi = { b.center.x + b.extents.x, b.center.y + b.extents.y, b.center.z + b.extents.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(v[i]) < 1e-7f) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= distance && near < best) best = near;
			}
			if (best == float.MaxValue) return false;
			// Only the point is filled in here, while Unity's RaycastHit also reports the
			// collider, the distance and the normal.
			hit.point = origin + d * best;
			return true;
		}
	}
}
