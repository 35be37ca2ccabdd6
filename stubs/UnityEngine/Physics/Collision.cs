// Stand-in for Unity's UnityEngine.Collision, ContactPoint and RaycastHit (engine not available here): what Physics reports about a contact or a hit.
namespace UnityEngine
{
	public class Collision
	{
		internal Collider _collider;
		internal Vector3 _relativeVelocity;
		internal ContactPoint[] _contacts;

		public Collider collider { get { return _collider; } }
		public Rigidbody rigidbody { get { return _collider.attachedRigidbody; } }
		public Vector3 relativeVelocity { get { return _relativeVelocity; } }
		public ContactPoint[] contacts { get { return _contacts; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : _collider.transform; } }
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public struct ContactPoint
	{
		internal Vector3 _point, _normal;
		internal Collider _thisCollider, _otherCollider;

		public Vector3 point { get { return _point; } }
		/// <summary>Points from the other collider towards this one.</summary>
		public Vector3 normal { get { return _normal; } }
		public Collider thisCollider { get { return _thisCollider; } }
		public Collider otherCollider { get { return _otherCollider; } }
	}

	/// <summary>
	/// This stub's hit carries only point, normal, distance and collider, while Unity's also
	/// reports triangleIndex, textureCoord and barycentricCoordinate.
	/// </summary>
	public struct RaycastHit
	{
		internal Vector3 _point, _normal;
		internal float _distance;
		internal Collider _collider;

		public Vector3 point { get { return _point; } set { _point = value; } }
		public Vector3 normal { get { return _normal; } set { _normal = value; } }
		public float distance { get { return _distance; } set { _distance = value; } }
		public Collider collider { get { return _collider; } }
		public Rigidbody rigidbody { get { return _collider != null ? _collider.attachedRigidbody : null; } }
		public Transform transform
		{
			get
			{
				Rigidbody body = rigidbody;
				return body != null ? body.transform : (_collider != null ? _collider.transform : null);
			}
		}
	}
}
