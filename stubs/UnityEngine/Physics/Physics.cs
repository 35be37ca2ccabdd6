// Stand-in for Unity's UnityEngine.Physics (engine not available here): gravity, raycasts against collider boxes, and the fixed step that moves rigidbodies and sends the contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static partial class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		/// <summary>Boxes this close count as touching.</summary>
		const float Tol = 0.001f;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		class Contact
		{
			internal Collider a, b;
			internal bool trigger;
		}

		static Dictionary<(int, int), Contact> _contacts = new Dictionary<(int, int), Contact>();

		/// <summary>Enabled colliders of active objects, their world boxes and rigidbodies measured now.</summary>
		internal static Collider[] LiveColliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go._components)
						if (c is Collider col && col.enabled)
						{
							col._worldBounds = col.WorldBounds();
							col._body = col.attachedRigidbody;
							list.Add(col);
						}
			return list.ToArray();
		}

		/// <summary>One fixed step: every dynamic body moves (stopping at solid boxes), then contacts that began, last or ended send their messages.</summary>
		internal static void Simulate(float step)
		{
			Collider[] all = LiveColliders();
			Collider[] solid = all.Where(c => !c.isTrigger).ToArray();
			Rigidbody[] bodies = Engine.Objects().Where(go => go.activeInHierarchy).SelectMany(go => go._components.OfType<Rigidbody>()).ToArray();
			foreach (Rigidbody body in bodies)
				body.Step(step, solid.Where(c => ReferenceEquals(c._body, body)).ToArray(), solid.Where(c => !ReferenceEquals(c._body, body)).ToArray());

			var now = new Dictionary<(int, int), Contact>();
			var messages = new List<(Contact c, string kind)>();
			for (int i = 0; i < all.Length; i++)
			{
				Collider a = all[i];
				if (ReferenceEquals(a._body, null))
					continue;
				for (int j = 0; j < all.Length; j++)
				{
					Collider b = all[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if ((j <= i && !ReferenceEquals(b._body, null)) || ReferenceEquals(a._body, b._body) || (!trigger && !Dynamic(a._body) && !Dynamic(b._body)) || !Touching(a._worldBounds, b._worldBounds))
						continue;
					var key = a.GetInstanceID() < b.GetInstanceID() ? (a.GetInstanceID(), b.GetInstanceID()) : (b.GetInstanceID(), a.GetInstanceID());
					Contact c;
					if (_contacts.TryGetValue(key, out c))
						messages.Add((c, "Stay"));
					else
					{
						c = new Contact { a = a, b = b, trigger = trigger };
						messages.Add((c, "Enter"));
					}
					now[key] = c;
				}
			}
			foreach (var pair in _contacts)
				if (!now.ContainsKey(pair.Key) && pair.Value.a.TakesPart && pair.Value.b.TakesPart)
				{
					pair.Value.a._worldBounds = pair.Value.a.WorldBounds();
					pair.Value.b._worldBounds = pair.Value.b.WorldBounds();
					messages.Insert(0, (pair.Value, "Exit"));
				}
			_contacts = now;
			foreach (var m in messages)
			{
				Send(m.c.a, m.c.b, m.c.trigger, m.kind);
				Send(m.c.b, m.c.a, m.c.trigger, m.kind);
			}
		}

		static bool Dynamic(Rigidbody body) { return !ReferenceEquals(body, null) && !body.isKinematic; }

		static bool Touching(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, e = a.extents + b.extents;
			return Math.Abs(d.x) <= e.x + Tol && Math.Abs(d.y) <= e.y + Tol && Math.Abs(d.z) <= e.z + Tol;
		}

		/// <summary>OnTrigger* (with the other collider) or OnCollision* (with a Collision) to the collider's object and its rigidbody's object.</summary>
		static void Send(Collider self, Collider other, bool trigger, string kind)
		{
			object arg = other;
			if (!trigger)
			{
				Vector3 normal;
				Vector3 point = ContactAt(self._worldBounds, other._worldBounds, out normal);
				ContactPoint contact = new ContactPoint { _point = point, _normal = normal, _thisCollider = self, _otherCollider = other };
				arg = new Collision { _collider = other, _contacts = new[] { contact }, _relativeVelocity = StepVelocity(other._body) - StepVelocity(self._body) };
			}
			string method = (trigger ? "OnTrigger" : "OnCollision") + kind;
			GameObject go = self.gameObject, bodyObject = self._body != null ? self._body.gameObject : null;
			if (go != null)
				go.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
			if (bodyObject != null && bodyObject != go)
				bodyObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
		}

		static Vector3 StepVelocity(Rigidbody body) { return body != null ? body._stepVelocity : Vector3.zero; }

		/// <summary>The middle of where the boxes meet; the normal points from b towards a along the axis of least overlap.</summary>
		static Vector3 ContactAt(Bounds a, Bounds b, out Vector3 normal)
		{
			Vector3 point = Vector3.zero;
			normal = Vector3.zero;
			int axis = 1;
			float least = float.MaxValue;
			for (int k = 0; k < 3; k++)
			{
				float lo = Math.Max(a.min[k], b.min[k]), hi = Math.Min(a.max[k], b.max[k]);
				point[k] = (lo + hi) / 2f;
				if (hi - lo < least && Math.Min(a.size[k], b.size[k]) > Tol)
				{
					least = hi - lo;
					axis = k;
				}
			}
			normal[axis] = a.center[axis] >= b.center[axis] ? 1f : -1f;
			return point;
		}

		/// <summary>Moves along v * step, stopping at the first solid box met and sliding on along the other axes; the stopped axis loses its velocity.</summary>
		internal static Vector3 MoveAndSlide(Collider[] own, Collider[] others, ref Vector3 v, float step)
		{
			Vector3 moved = Vector3.zero, rest = v * step;
			for (int i = 0; i < 3 && rest != Vector3.zero; i++)
			{
				int axis;
				Collider self, other;
				float t = Nearest(own, others, moved, rest, out axis, out self, out other);
				moved += rest * t;
				if (axis < 0)
					break;
				rest *= 1f - t;
				rest[axis] = 0f;
				v[axis] = 0f;
			}
			return moved;
		}

		/// <summary>The rigidbody's sweep: the nearest solid box that own's boxes meet moving along d.</summary>
		internal static bool Sweep(Collider[] own, Collider[] others, Vector3 d, out RaycastHit hit)
		{
			int axis;
			Collider self, other;
			float t = Nearest(own, others, Vector3.zero, d, out axis, out self, out other);
			hit = new RaycastHit();
			if (axis < 0)
				return false;
			Bounds moved = self._worldBounds;
			moved.center += d * t;
			Vector3 normal;
			hit._point = ContactAt(moved, other._worldBounds, out normal);
			hit._normal[axis] = d[axis] > 0f ? -1f : 1f;
			hit._distance = t * d.magnitude;
			hit._collider = other;
			return true;
		}

		/// <summary>The earliest fraction of d (1 when none) at which one of own's boxes, shifted by offset, meets one of others'.</summary>
		static float Nearest(Collider[] own, Collider[] others, Vector3 offset, Vector3 d, out int axis, out Collider self, out Collider other)
		{
			float best = 1f;
			axis = -1;
			self = other = null;
			foreach (Collider a in own)
			{
				Bounds box = a._worldBounds, swept = box;
				box.center += offset;
				swept.center += offset + d * 0.5f;
				swept.extents += new Vector3(Math.Abs(d.x), Math.Abs(d.y), Math.Abs(d.z)) * 0.5f;
				foreach (Collider b in others)
				{
					float t;
					int k;
					if (Touching(swept, b._worldBounds) && SweepBox(box, b._worldBounds, d, out t, out k) && (t < best || axis < 0))
					{
						best = t;
						axis = k;
						self = a;
						other = b;
					}
				}
			}
			return best;
		}

		/// <summary>When box a moving along d meets box b: t is the fraction of d, axis the axis they meet on. Boxes already overlapping block only a move deeper along their axis of least overlap.</summary>
		static bool SweepBox(Bounds a, Bounds b, Vector3 d, out float t, out int axis)
		{
			t = 0f;
			axis = -1;
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity, least = float.PositiveInfinity;
			int leastAxis = -1;
			bool inside = true;
			for (int k = 0; k < 3; k++)
			{
				float o = Math.Min(amax[k], bmax[k]) - Math.Max(amin[k], bmin[k]);
				bool thin = Math.Min(amax[k] - amin[k], bmax[k] - bmin[k]) <= Tol;
				bool overlap = thin ? o >= -Tol : o > Tol;
				if (!overlap)
					inside = false;
				else if (!thin && o < least)
				{
					least = o;
					leastAxis = k;
				}
				if (d[k] == 0f)
				{
					if (!overlap)
						return false;
					continue;
				}
				float len = Math.Abs(d[k]);
				float gap = d[k] > 0f ? bmin[k] - amax[k] : amin[k] - bmax[k];
				float through = d[k] > 0f ? bmax[k] - amin[k] : amax[k] - bmin[k];
				if (through <= Tol)
					return false;
				if (gap / len > enter)
				{
					enter = gap / len;
					axis = k;
				}
				exit = Math.Min(exit, through / len);
			}
			if (inside)
			{
				axis = leastAxis;
				return leastAxis >= 0 && d[leastAxis] * (a.center[leastAxis] - b.center[leastAxis]) < 0f;
			}
			if (axis < 0 || enter > 1f || enter > exit)
				return false;
			t = Math.Max(enter, 0f);
			return true;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = Cast(origin, direction, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(origin, direction, distance, layerMask).Length > 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray.origin, ray.direction, distance, layerMask).Length > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray.origin, ray.direction, distance, layerMask);
		}

		/// <summary>Every collider box (triggers too, as Unity 4 does) on the mask's layers that the ray enters within distance, nearest first; a box around the origin is not hit.</summary>
		static RaycastHit[] Cast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			Vector3 dir = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 min = c._worldBounds.min, max = c._worldBounds.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					if (Math.Abs(dir[k]) < 1e-9f)
					{
						miss = origin[k] < min[k] || origin[k] > max[k];
						continue;
					}
					float t0 = (min[k] - origin[k]) / dir[k], t1 = (max[k] - origin[k]) / dir[k];
					if (t0 > t1)
					{
						float s = t0;
						t0 = t1;
						t1 = s;
					}
					if (t0 > enter)
					{
						enter = t0;
						axis = k;
					}
					exit = Math.Min(exit, t1);
				}
				if (miss || axis < 0 || enter > exit || enter < 0f || enter > distance)
					continue;
				RaycastHit hit = new RaycastHit { _point = origin + dir * enter, _distance = enter, _collider = c };
				hit._normal[axis] = dir[axis] > 0f ? -1f : 1f;
				hits.Add(hit);
			}
			return hits.OrderBy(h => h._distance).ToArray();
		}
	}
}
