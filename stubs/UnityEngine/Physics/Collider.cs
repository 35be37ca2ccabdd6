// Stand-in for Unity's UnityEngine.Collider and BoxCollider (engine not available here): axis-aligned world boxes for Physics.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>The world box and rigidbody as Physics last measured them.</summary>
		internal Bounds _worldBounds;
		internal Rigidbody _body;

		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The rigidbody on this object or its nearest parent with one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					foreach (Component c in t.gameObject._components)
						if (c is Rigidbody body)
							return body;
				return null;
			}
		}

		public Bounds bounds { get { return WorldBounds(); } }

		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

		internal bool TakesPart { get { return !_destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned box around the box placed by the transform (position, rotation, scale of the hierarchy).</summary>
		internal override Bounds WorldBounds()
		{
			Vector3 half = size * 0.5f, c = transform.TransformPoint(center);
			Vector3 x = transform.TransformPoint(center + new Vector3(half.x, 0f, 0f)) - c;
			Vector3 y = transform.TransformPoint(center + new Vector3(0f, half.y, 0f)) - c;
			Vector3 z = transform.TransformPoint(center + new Vector3(0f, 0f, half.z)) - c;
			Bounds b = new Bounds(c, Vector3.zero);
			b.extents = new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
			return b;
		}
	}
}
