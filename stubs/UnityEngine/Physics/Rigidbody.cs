// Stand-in for Unity's UnityEngine.Rigidbody (engine not available here): linear motion under gravity, forces and drag, moved by Physics.Simulate; no rotation dynamics.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		Vector3 _velocity, _force, _acceleration;
		bool _sleeping;
		/// <summary>The velocity before this step's contacts stopped it (Collision.relativeVelocity).</summary>
		internal Vector3 _stepVelocity;

		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 angularVelocity;

		public Vector3 velocity { get { return _velocity; } set { _velocity = value; _sleeping = false; } }

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		public void Sleep() { _sleeping = true; _velocity = Vector3.zero; }
		public void WakeUp() { _sleeping = false; }
		public bool IsSleeping() { return _sleeping; }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			_sleeping = false;
			switch (mode)
			{
				case ForceMode.Force: _force += force; break;
				case ForceMode.Acceleration: _acceleration += force; break;
				case ForceMode.Impulse: _velocity += force / mass; break;
				default: _velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

		/// <summary>Only the linear part: the turn the force would give is not simulated.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(force, mode); }

		/// <summary>Whether this body's solid colliders, moved along direction, meet another solid collider within distance; hitInfo is the nearest.</summary>
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity)
		{
			Collider[] solid = Physics.LiveColliders().Where(c => !c.isTrigger).ToArray();
			return Physics.Sweep(solid.Where(c => c._body == this).ToArray(), solid.Where(c => c._body != this).ToArray(), direction.normalized * distance, out hitInfo);
		}

		/// <summary>One step for a dynamic body: forces, gravity and drag change the velocity; the move stops at solid boxes.</summary>
		internal void Step(float step, Collider[] own, Collider[] others)
		{
			if (isKinematic || _sleeping)
			{
				_force = _acceleration = Vector3.zero;
				_stepVelocity = isKinematic ? Vector3.zero : _velocity;
				return;
			}
			Vector3 v = _velocity + (_force / mass + _acceleration) * step;
			if (useGravity)
				v += Physics.gravity * step;
			v *= Mathf.Clamp01(1f - drag * step);
			for (int axis = 0; axis < 3; axis++)
				if (((int)constraints & (2 << axis)) != 0)
					v[axis] = 0f;
			_force = _acceleration = Vector3.zero;
			_stepVelocity = v;
			Vector3 moved = Physics.MoveAndSlide(own, others, ref v, step);
			_velocity = v;
			if (moved == Vector3.zero)
				return;
			transform.position += moved;
			foreach (Collider c in GetComponentsInChildren<Collider>())
				c._worldBounds.center += moved;
		}
	}
}
