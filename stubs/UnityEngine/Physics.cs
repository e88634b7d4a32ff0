// Stand-in for the Unity engine: plain box physics, as ../shared/DESIGN.md lays out. A box is transform.position
// +/- localScale/2; a Rigidbody has mass 1, no gravity and no drag; bodies pass through one another.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 min => transform.position - transform.localScale / 2;
		internal Vector3 max => transform.position + transform.localScale / 2;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(Vector3 force) => this.force += force;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	// Orthographic, the centre of the screen at the camera's x, y, looking along +z
	public class Camera : Component
	{
		public float orthographicSize;

		public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var offset = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.height / 2f) * unit, 0);
			// The ray runs along +z from the camera's own position whatever its rotation, unlike
			// Unity, which follows the camera's facing and starts the ray on the near clip plane.
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() =>
			Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();

		static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };

		static Vector3 Clamp(Vector3 p, Vector3 min, Vector3 max) =>
			new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => Vector3.Distance(position, Clamp(position, c.min, c.max)) <= radius).ToArray();

		// The nearest box the ray enters
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			float[] o = Axes(ray.origin), d = Axes(ray.direction);
			foreach (var c in Colliders())
			{
				float[] min = Axes(c.min), max = Axes(c.max);
				float enter = float.MinValue, leave = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (o[i] < min[i] || o[i] > max[i]) leave = float.MinValue;
						continue;
					}
					float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= leave && enter < nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * enter };
				}
			}
			return hitInfo.collider != null;
		}

		// After FixedUpdate: forces and velocities move the bodies, then boxes that start to overlap meet
		internal static void Step()
		{
			foreach (var body in Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.velocity += body.force * Time.fixedDeltaTime;
				body.force = new Vector3();
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((Body(all[i]) != null || Body(all[j]) != null) && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching).ToList())
			{
				Meet(a, b);
				Meet(b, a);
			}
			touching = now;
		}

		static Rigidbody Body(Collider c) => c.GetComponent<Rigidbody>();

		static bool Overlap(Collider a, Collider b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

		static Vector3 Velocity(Collider c) => Body(c)?.velocity ?? new Vector3();

		// OnTriggerEnter with the other collider if either is a trigger, else OnCollisionEnter
		static void Meet(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			object arg = trigger ? other : new Collision { gameObject = other.gameObject, relativeVelocity = Velocity(self) - Velocity(other) };
			foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				script.Call(trigger ? "OnTriggerEnter" : "OnCollisionEnter", arg);
		}
	}
}
