using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps track of what a brick touches and moves the controlled brick by sweeps, so it stops at the
/// first thing in its way. The brick's own solid box colliders are its shape.
/// </summary>
public class BrickCollisionController : MonoBehaviour
{
	public delegate void BrickCollisionEventHandler(BrickCollider brickCollider);
	public delegate void CollisionContactEventHandler(Vector3 position);
	public event BrickCollisionEventHandler BrickCollisionEnter;
	public event BrickCollisionEventHandler BrickCollisionExit;
	public event CollisionContactEventHandler CollisionContact;

	[HideInInspector]
	public float shrink;

	private Collider[] _colliders = new Collider[0];
	private Dictionary<BoxCollider, Vector3> _baseSizes = new Dictionary<BoxCollider, Vector3>();
	private Dictionary<Collider, Brick> _collidingBricks = new Dictionary<Collider, Brick>();
	private Dictionary<Collider, BrickCollider> _collidingObjects = new Dictionary<Collider, BrickCollider>();

	/// <summary>
	/// While set, a blocked downward sweep counts as a collision with what blocked it. The
	/// controlled brick is moved by hand and never touches anything on its own.
	/// </summary>
	private bool _sweeping;

	void Awake()
	{
		_CollectColliders();
	}

	public Collider[] colliders
	{
		get { return _colliders; }
	}

	public Dictionary<Collider, Brick> collidingBricks
	{
		get { return _collidingBricks; }
	}

	public Dictionary<Collider, BrickCollider> collidingObjects
	{
		get { return _collidingObjects; }
	}

	/// <summary>
	/// Rebuilds the collider list at the prefab's sizes and reports blocked sweeps from now on.
	/// </summary>
	public void CreateColliders()
	{
		_CollectColliders();
		foreach (KeyValuePair<BoxCollider, Vector3> pair in _baseSizes)
		{
			pair.Key.size = pair.Value;
		}
		_sweeping = true;
	}

	/// <summary>
	/// Stops the sweep collisions; from here on the physics contacts tell what the brick touches.
	/// </summary>
	public void DestroyColliders()
	{
		_sweeping = false;
	}

	/// <summary>
	/// Grows (or with negative values shrinks) every box by the given world width and height.
	/// </summary>
	public void SetColliderSize(float width, float height)
	{
		Vector3 scale = transform.lossyScale;
		foreach (Collider collider in _colliders)
		{
			BoxCollider box = collider as BoxCollider;
			if (box != null)
			{
				box.size = new Vector3(Mathf.Max(0, box.size.x + width / Mathf.Abs(scale.x)), Mathf.Max(0, box.size.y + height / Mathf.Abs(scale.y)), box.size.z);
			}
		}
	}

	private void _CollectColliders()
	{
		List<Collider> solid = new List<Collider>();
		foreach (Collider collider in GetComponentsInChildren<Collider>())
		{
			if (collider.isTrigger)
			{
				continue;
			}
			solid.Add(collider);
			BoxCollider box = collider as BoxCollider;
			if (box != null && !_baseSizes.ContainsKey(box))
			{
				_baseSizes[box] = box.size;
			}
		}
		_colliders = solid.ToArray();
	}

	/// <summary>
	/// The part of move the brick can make before it comes within shrink of something, so its boxes
	/// just touch once they grow back by shrink. Sideways, an edge that sticks up
	/// at most nudgeOverlap above the brick's bottom lifts the brick over it instead of stopping it.
	/// </summary>
	public Vector3 GetMoveAndHit(Vector3 move, float nudgeOverlap)
	{
		float distance = move.magnitude;
		RaycastHit hit;
		if (distance == 0 || rigidbody == null || !rigidbody.SweepTest(move / distance, out hit, distance + shrink))
		{
			return move;
		}

		if (nudgeOverlap > 0 && move.y == 0)
		{
			float lift = hit.collider.bounds.max.y - GetRealBottom();
			RaycastHit liftHit;
			if (lift > 0 && lift <= nudgeOverlap && !rigidbody.SweepTest(Vector3.up, out liftHit, lift))
			{
				transform.position += new Vector3(0, lift, 0);
				Vector3 liftedMove = GetMoveAndHit(move, 0);
				transform.position -= new Vector3(0, lift, 0);
				return liftedMove + new Vector3(0, lift, 0);
			}
		}

		if (_sweeping && _IsCollisionMove(move))
		{
			_AddCollision(hit.collider, hit.point);
		}
		return move / distance * Mathf.Max(0, hit.distance - shrink);
	}

	/// <summary>
	/// Whether being stopped on this move means landing; a brick can still slide along a wall.
	/// </summary>
	protected virtual bool _IsCollisionMove(Vector3 move)
	{
		return move.y < 0;
	}

	public Vector3 GetRotationAndHitLeft(float angle)
	{
		return _GetRotationAndHit(angle);
	}

	public Vector3 GetRotationAndHitRight(float angle)
	{
		return _GetRotationAndHit(angle);
	}

	/// <summary>
	/// The turn about z if the turned brick overlaps nothing solid, otherwise no turn.
	/// </summary>
	private Vector3 _GetRotationAndHit(float angle)
	{
		Vector3 rotation = new Vector3(0, 0, angle);
		transform.Rotate(rotation);
		bool blocked = false;
		foreach (Collider other in FindObjectsOfType<Collider>())
		{
			if (other.isTrigger || !other.enabled || other.attachedRigidbody == rigidbody)
			{
				continue;
			}
			foreach (Collider own in _colliders)
			{
				if (own.bounds.Intersects(other.bounds))
				{
					blocked = true;
				}
			}
		}
		transform.Rotate(-rotation);
		return blocked ? Vector3.zero : rotation;
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			if (CollisionContact != null)
			{
				CollisionContact(contact.point);
			}
		}
		_AddCollision(collision.collider, collision.contacts.Length > 0 ? collision.contacts[0].point : transform.position);
	}

	void OnCollisionExit(Collision collision)
	{
		BrickCollider brickCollider;
		if (!_collidingObjects.TryGetValue(collision.collider, out brickCollider))
		{
			return;
		}
		_collidingObjects.Remove(collision.collider);
		_collidingBricks.Remove(collision.collider);
		if (BrickCollisionExit != null)
		{
			BrickCollisionExit(brickCollider);
		}
	}

	/// <summary>
	/// Only things marked with a BrickCollider count; each is reported once until it is left.
	/// </summary>
	private void _AddCollision(Collider collider, Vector3 point)
	{
		BrickCollider brickCollider = collider.GetComponentInParent<BrickCollider>();
		if (brickCollider == null || _collidingObjects.ContainsKey(collider))
		{
			return;
		}
		_collidingObjects[collider] = brickCollider;
		Brick brick = brickCollider.GetComponent<Brick>();
		if (brick != null)
		{
			_collidingBricks[collider] = brick;
		}
		if (BrickCollisionEnter != null)
		{
			BrickCollisionEnter(brickCollider);
		}
	}

	/// <summary>
	/// True while the brick rests, directly or through other bricks, on a platform or on a brick that
	/// is frozen or held by paused physics.
	/// </summary>
	public bool isPartOfTower
	{
		get { return _IsOnTower(new List<BrickCollisionController>()); }
	}

	private bool _IsOnTower(List<BrickCollisionController> visited)
	{
		visited.Add(this);
		foreach (BrickCollider brickCollider in _collidingObjects.Values)
		{
			if (brickCollider == null)
			{
				continue;
			}
			if (brickCollider is PlatformCollider)
			{
				return true;
			}
			Brick brick = brickCollider.GetComponent<Brick>();
			if (brick == null || brick.collisionController == null)
			{
				continue;
			}
			if (brick.frozen || brick.physicsPaused)
			{
				return true;
			}
			if (!visited.Contains(brick.collisionController) && brick.collisionController._IsOnTower(visited))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Top of the highest box; float.MinValue without boxes.
	/// </summary>
	public float GetRealHeight()
	{
		float height = float.MinValue;
		foreach (Collider collider in _colliders)
		{
			height = Mathf.Max(height, collider.bounds.max.y);
		}
		return height;
	}

	public float GetRealBottom()
	{
		float bottom = float.MaxValue;
		foreach (Collider collider in _colliders)
		{
			bottom = Mathf.Min(bottom, collider.bounds.min.y);
		}
		return bottom;
	}

	public float GetRealLeft()
	{
		float left = float.MaxValue;
		foreach (Collider collider in _colliders)
		{
			left = Mathf.Min(left, collider.bounds.min.x);
		}
		return left;
	}

	public float GetRealRight()
	{
		float right = float.MinValue;
		foreach (Collider collider in _colliders)
		{
			right = Mathf.Max(right, collider.bounds.max.x);
		}
		return right;
	}

	public float GetRealWidth()
	{
		return GetRealRight() - GetRealLeft();
	}
}
