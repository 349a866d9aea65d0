// Stand-in for the Unity engine: box colliders, triggers, collisions and raycasts. Every collider
// is an axis-aligned box around its object's position; rotation is not taken into account.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }

		internal bool Holds (Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
	}

	/// <summary>
	/// Only marks the body that owns the colliders below it for the checks in Step; unlike Unity's
	/// Rigidbody, it applies no gravity, forces or motion.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	// Moves its transform; it takes no part in collisions here.
	public class CharacterController : Component
	{
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		// The object that was hit: its rigidbody's, or else the collider's own.
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>
	/// Empty, unlike Unity's Ray, which carries an origin and a direction.
	/// </summary>
	public struct Ray
	{
	}

	public static class Physics
	{
		public static float minPenetrationForPenalty;
		internal static readonly HashSet<Tuple<int, int>> ignored = new HashSet<Tuple<int, int>> ();
		internal static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>> ();

		public static void IgnoreLayerCollision (int layer1, int layer2)
		{
			ignored.Add (Layers (layer1, layer2));
		}

		// The pair of layers, in either order.
		static Tuple<int, int> Layers (int layer1, int layer2) { return Tuple.Create (Math.Min (layer1, layer2), Math.Max (layer1, layer2)); }

		static List<BoxCollider> Boxes ()
		{
			return Engine.All<BoxCollider> ().Where (b => b.enabled).ToList ();
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			// Passes -1, so every layer is tested, while Unity's overload without a mask uses
			// Physics.DefaultRaycastLayers, which leaves out the Ignore Raycast layer.
			return Raycast (origin, direction, out hitInfo, maxDistance, -1);
		}

		// The nearest box on the ray; boxes that hold the origin are skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (BoxCollider box in Boxes ()) {
				if ((layerMask & (1 << box.gameObject.layer)) == 0 || box.Holds (origin))
					continue;
				float near = 0, far = best;
				Vector3 a = box.min, b = box.max;
				if (Slab (origin.x, d.x, a.x, b.x, ref near, ref far) && Slab (origin.y, d.y, a.y, b.y, ref near, ref far) && Slab (origin.z, d.z, a.z, b.z, ref near, ref far)) {
					best = near;
					hitInfo = new RaycastHit { collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab (float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs (d) < 1e-7f)
				return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max (near, Math.Min (t1, t2));
			far = Math.Min (far, Math.Max (t1, t2));
			return near <= far;
		}

		static Rigidbody Body (Component c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.rigidbody)
					return t.rigidbody;
			return null;
		}

		// Boxes that begin to overlap send OnTriggerEnter or OnCollisionEnter to both objects, boxes
		// that stop send OnTriggerExit. One of the two needs a rigidbody, as in Unity.
		internal static void Step ()
		{
			List<BoxCollider> boxes = Boxes ();
			var now = new HashSet<Tuple<BoxCollider, BoxCollider>> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes [i], b = boxes [j];
					Rigidbody ra = Body (a), rb = Body (b);
					Vector3 lo = Max (a.min, b.min), hi = Min (a.max, b.max);
					if (ra == rb || lo.x >= hi.x || lo.y >= hi.y || lo.z >= hi.z
						|| ignored.Contains (Layers (a.gameObject.layer, b.gameObject.layer)))
						continue;
					var pair = Tuple.Create (a, b);
					now.Add (pair);
					if (touching.Contains (pair))
						continue;
					if (a.isTrigger || b.isTrigger) {
						Engine.Send (a.gameObject, "OnTriggerEnter", b);
						Engine.Send (b.gameObject, "OnTriggerEnter", a);
					} else {
						Vector3 point = (lo + hi) / 2;
						Engine.Send (a.gameObject, "OnCollisionEnter", Hit (b, point));
						Engine.Send (b.gameObject, "OnCollisionEnter", Hit (a, point));
					}
				}
			// Only pairs with a trigger are told they parted: solid boxes that separate get no
			// OnCollisionExit, and no Stay messages are ever sent, whereas Unity sends both.
			foreach (var pair in touching.Where (p => !now.Contains (p) && p.Item1 && p.Item2 && (p.Item1.isTrigger || p.Item2.isTrigger)))
				if (pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) {
					Engine.Send (pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
					Engine.Send (pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
				}
			touching = now;
		}

		static Collision Hit (Collider other, Vector3 point)
		{
			Rigidbody body = Body (other);
			return new Collision {
				contacts = new[] { new ContactPoint { point = point, otherCollider = other } },
				transform = body ? body.transform : other.transform
			};
		}

		static Vector3 Max (Vector3 a, Vector3 b) { return new Vector3 (Math.Max (a.x, b.x), Math.Max (a.y, b.y), Math.Max (a.z, b.z)); }
		static Vector3 Min (Vector3 a, Vector3 b) { return new Vector3 (Math.Min (a.x, b.x), Math.Min (a.y, b.y), Math.Min (a.z, b.z)); }
	}
}
