// Stand-in for the Unity engine's physics (UnityEngine): colliders are axis-aligned boxes at the
// object's position sized by its scale; triggers, rigidbody motion, hinge joints, ray casts and
// OnMouseDown. Not a physics engine: no gravity, collision response or drag.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = (transform.localScale + other.transform.localScale) * 0.5f;
			return System.Math.Abs(d.x) < System.Math.Abs(s.x) && System.Math.Abs(d.y) < System.Math.Abs(s.y) && System.Math.Abs(d.z) < System.Math.Abs(s.z);
		}

		/// <summary>Slab test of the ray against the box; the distance to the entry point, or -1.</summary>
		internal float Cast(Ray ray)
		{
			Vector3 min = transform.position - bounds.extents, max = transform.position + bounds.extents;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (System.Math.Abs(d) < 1e-8f)
				{
					if (o < System.Math.Min(lo, hi) || o > System.Math.Max(lo, hi)) return -1;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			return System.Math.Max(near, 0);
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 centerOfMass;
		public bool isKinematic;

		/// <summary>A force of one unit mass: velocity grows by force times the fixed step.</summary>
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
		public float targetPosition;
	}

	public class HingeJoint : Component
	{
		public Vector3 anchor;
		public JointSpring spring;
		public Rigidbody connectedBody;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>One fixed step: hinges pull their bodies to the anchor, free bodies move by their
		/// velocity, and each pair of boxes that starts to overlap gets OnTriggerEnter on both sides, and
		/// OnCollisionEnter too where neither is a trigger.</summary>
		internal static void Step()
		{
			foreach (HingeJoint j in Engine.Components<HingeJoint>())
				if (j.connectedBody) j.connectedBody.transform.position = j.transform.TransformPoint(j.anchor);
			foreach (Rigidbody b in Engine.Components<Rigidbody>())
				if (!b.isKinematic) b.transform.position += b.velocity * Time.fixedDeltaTime;
			Collider[] all = Engine.Components<Collider>().Where(c => c.enabled).ToArray();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int k = i + 1; k < all.Length; k++)
					if (all[i].Overlaps(all[k]))
					{
						var pair = (all[i], all[k]);
						now.Add(pair);
						if (!touching.Contains(pair)) entered.Add(pair);
					}
			touching.Clear();
			touching.UnionWith(now);
			foreach (var (a, b) in entered)
			{
				if (!a || !b) continue;
				Engine.Send(a.gameObject, "OnTriggerEnter", b);
				Engine.Send(b.gameObject, "OnTriggerEnter", a);
				if (!a.isTrigger && !b.isTrigger)
				{
					Engine.Send(a.gameObject, "OnCollisionEnter", b);
					Engine.Send(b.gameObject, "OnCollisionEnter", a);
				}
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (Collider c in Engine.Components<Collider>())
			{
				float d = c.enabled ? c.Cast(ray) : -1;
				if (d < 0 || d > best) continue;
				best = d;
				hit = true;
				hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
			}
			return hit;
		}

		/// <summary>The mouse went down: the object under it from the main camera gets OnMouseDown.</summary>
		internal static void MouseDown()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam && Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
				Engine.Send(hit.collider.gameObject, "OnMouseDown");
		}
	}
}
