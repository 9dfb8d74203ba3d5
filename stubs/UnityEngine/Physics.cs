// Stand-in for Unity's physics: Rigidbody, joints, box colliders and their contact messages, stepped at a fixed rate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static Dictionary<Tuple<int, int, bool>, Collider[]> contacts = new Dictionary<Tuple<int, int, bool>, Collider[]>();

		internal static void Clear() { contacts.Clear(); }

		internal static List<T> All<T>() where T : Component
		{
			List<T> r = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is T && !c.destroyed) r.Add((T)c);
			return r;
		}

		/// <summary>
		/// Bodies are moved, but overlapping colliders are never pushed apart, unlike Unity, which
		/// resolves collisions.
		/// </summary>
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = All<Rigidbody>();
			List<Joint> joints = All<Joint>();
			foreach (Rigidbody b in bodies)
			{
				if (!b.isKinematic) b.velocity += ((b.useGravity ? gravity : Vector3.zero) + b.force / b.mass) * dt;
				b.force = Vector3.zero;
			}
			foreach (Joint j in joints) j.Solve(dt, false);
			foreach (Rigidbody b in bodies)
			{
				if (b.isKinematic) continue;
				b.velocity *= Math.Max(0, 1 - b.drag * dt);
				b.transform.position += b.velocity * dt;
			}
			foreach (Joint j in joints) j.Solve(dt, true);
			Contacts();
		}

		// overlapping pairs where one side has a Rigidbody: collision or trigger enter/exit
		static void Contacts()
		{
			// Only Enter and Exit messages are sent here, while Unity also sends OnCollisionStay
			// and OnTriggerStay on each step while a contact lasts.
			List<Collider> cs = All<Collider>().FindAll(c => c.enabled);
			Dictionary<Tuple<int, int, bool>, Collider[]> now = new Dictionary<Tuple<int, int, bool>, Collider[]>();
			for (int i = 0; i < cs.Count; i++)
				for (int k = i + 1; k < cs.Count; k++)
				{
					Collider a = cs[i], b = cs[k];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.bounds.Intersects(b.bounds)) continue;
					if (a.id > b.id) { Collider t = a; a = b; b = t; }
					Tuple<int, int, bool> key = Tuple.Create(a.id, b.id, a.isTrigger || b.isTrigger);
					now[key] = new Collider[] { a, b };
					if (!contacts.ContainsKey(key)) Notify(a, b, key.Item3, "Enter");
				}
			foreach (KeyValuePair<Tuple<int, int, bool>, Collider[]> p in contacts)
				if (!now.ContainsKey(p.Key) && p.Value[0].gameObject.activeInHierarchy && p.Value[1].gameObject.activeInHierarchy && p.Value[0] && p.Value[1])
					Notify(p.Value[0], p.Value[1], p.Key.Item3, "Exit");
			contacts = now;
		}
		static void Notify(Collider a, Collider b, bool trigger, string what)
		{
			if (trigger)
			{
				Engine.Send(a.gameObject, "OnTrigger" + what, b);
				Engine.Send(b.gameObject, "OnTrigger" + what, a);
			}
			else
			{
				Engine.Send(a.gameObject, "OnCollision" + what, new Collision(b));
				Engine.Send(b.gameObject, "OnCollision" + what, new Collision(a));
			}
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// angularVelocity is stored but never applied, so bodies do not spin as they would in
		/// Unity.
		/// </summary>
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		internal Vector3 force;
		internal float invMass { get { return isKinematic || destroyed ? 0 : 1 / mass; } }

		public void AddForce(Vector3 f) { force += f; }
	}

	[RequireComponent(typeof(Rigidbody))]
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 connectedAnchor;
		Rigidbody configuredFor;
		bool configured;

		// the anchors' rest place is where they were when the joint first ran (auto-configured connected anchor)
		internal void Solve(float dt, bool positions)
		{
			// a joint whose connected body was destroyed holds nothing any more
			if (!ReferenceEquals(connectedBody, null) && !connectedBody) return;
			if (!configured || !ReferenceEquals(configuredFor, connectedBody))
			{
				configured = true;
				configuredFor = connectedBody;
				connectedAnchor = connectedBody ? connectedBody.transform.InverseTransformPoint(transform.position) : transform.position;
			}
			Rigidbody a = GetComponent<Rigidbody>(), b = connectedBody ? connectedBody : null;
			float wa = a ? a.invMass : 0, wb = b ? b.invMass : 0;
			if (wa + wb == 0) return;
			Vector3 e = transform.position - (b ? b.transform.TransformPoint(connectedAnchor) : connectedAnchor);
			Solve(a, b, wa, wb, e, dt, positions);
		}
		internal virtual void Solve(Rigidbody a, Rigidbody b, float wa, float wb, Vector3 e, float dt, bool positions) { }
	}

	public class SpringJoint : Joint
	{
		public float spring = 2, damper = 0.2f, minDistance, maxDistance;

		// implicit spring along the line: stable at any stiffness
		internal override void Solve(Rigidbody a, Rigidbody b, float wa, float wb, Vector3 e, float dt, bool positions)
		{
			float d = e.magnitude;
			if (positions || d < 1e-6f) return;
			float x = d > maxDistance ? d - maxDistance : d < minDistance ? d - minDistance : 0;
			Vector3 n = e / d;
			float W = wa + wb, v = Vector3.Dot((a ? a.velocity : Vector3.zero) - (b ? b.velocity : Vector3.zero), n);
			float damp = x != 0 ? damper : 0;
			float dv = (v - dt * W * spring * x) / (1 + dt * W * damp + dt * dt * W * spring) - v;
			if (a) a.velocity += n * (dv * wa / W);
			if (b) b.velocity -= n * (dv * wb / W);
		}
	}

	public class FixedJoint : Joint
	{
		// bodies move as one: shared velocity, then the offset is restored
		internal override void Solve(Rigidbody a, Rigidbody b, float wa, float wb, Vector3 e, float dt, bool positions)
		{
			// Only positions and velocities are tied here, and rotation stays free, unlike Unity's
			// FixedJoint, which locks rotation too.
			float W = wa + wb;
			if (positions)
			{
				if (a) a.transform.position -= e * (wa / W);
				if (b) b.transform.position += e * (wb / W);
				return;
			}
			Vector3 va = a ? a.velocity : Vector3.zero, vb = b ? b.velocity : Vector3.zero;
			Vector3 v = wa == 0 ? va : wb == 0 ? vb : (va / wa + vb / wb) / (1 / wa + 1 / wb);
			if (a && wa > 0) a.velocity = v;
			if (b && wb > 0) b.velocity = v;
		}
	}

	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal Bounds Box(Vector3 size)
		{
			Quaternion r = transform.rotation;
			Vector3 e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			Vector3 ex = r * new Vector3(e.x, 0, 0), ey = r * new Vector3(0, e.y, 0), ez = r * new Vector3(0, 0, e.z);
			Vector3 ext = new Vector3(Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x), Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y), Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
			return new Bounds(transform.position, ext * 2);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Box(size); } }
	}

	public class Collision
	{
		public Collider collider;
		internal Collision(Collider other) { collider = other; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b)
		{
			Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}
}
