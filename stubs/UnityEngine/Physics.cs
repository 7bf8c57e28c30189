// Stand-in for the Unity 4.6 engine (not Unity's code): axis-aligned box colliders, raycasts, and
// the trigger and collision messages that overlapping boxes send each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool Bounds(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
	}

	/// <summary>An axis-aligned box at position + center, of size times localScale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Rotation is ignored and only the object's own localScale counts; Unity's box turns with
		/// the object and takes its parents' scale too.
		/// </summary>
		internal override bool Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.localScale, c = transform.position + center;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - half;
			max = c + half;
			return true;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Live()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }

		/// <summary>The nearest box hit; a box that holds the ray's origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Live())
			{
				Vector3 min, max;
				if (!c.Bounds(out min, out max))
					continue;
				float near = 0, far = float.PositiveInfinity;
				bool inside = true, missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = Get(origin, axis), dir = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
					inside &= o > lo && o < hi;
					if (Math.Abs(dir) < 1e-9f)
					{
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				if (missed || inside || near > best)
					continue;
				best = near;
				hit.collider = c;
				hit.distance = near;
				hit.point = origin + d * near;
			}
			return hit.collider != null;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			if (!a.Bounds(out amin, out amax) || !b.Bounds(out bmin, out bmax))
				return false;
			for (int axis = 0; axis < 3; axis++)
				if (Get(amax, axis) <= Get(bmin, axis) || Get(bmax, axis) <= Get(amin, axis))
					return false;
			return true;
		}

		static void Send(Collider self, Collider other, string message)
		{
			object arg = other;
			if (!message.StartsWith("OnTrigger"))
				arg = new Collision { contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other } } };
			// The message goes to the collider's object and up to its root, as to a rigidbody.
			for (Transform t = self.transform; t != null; t = t.parent)
				t.gameObject.SendMessage(message, arg);
		}

		static Transform Root(Transform t) { return t.parent == null ? t : Root(t.parent); }

		internal static void Step()
		{
			Collider[] live = Live().ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
					if (Root(live[i].transform) != Root(live[j].transform) && Overlap(live[i], live[j]))
						now.Add(Tuple.Create(live[i], live[j]));
			foreach (Tuple<Collider, Collider> p in now)
			{
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				// Triggers get OnTriggerEnter alone, with no OnTriggerStay or OnTriggerExit; Unity
				// sends both.
				string message = trigger ? "OnTriggerEnter" : touching.Contains(p) ? "OnCollisionStay" : "OnCollisionEnter";
				if (trigger && touching.Contains(p))
					continue;
				Send(p.Item1, p.Item2, message);
				Send(p.Item2, p.Item1, message);
			}
			// Pairs left behind by a level load or a destroyed object end without a message.
			foreach (Tuple<Collider, Collider> p in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger
				&& live.Contains(p.Item1) && live.Contains(p.Item2)))
			{
				Send(p.Item1, p.Item2, "OnCollisionExit");
				Send(p.Item2, p.Item1, "OnCollisionExit");
			}
			touching = now;
		}
	}
}
