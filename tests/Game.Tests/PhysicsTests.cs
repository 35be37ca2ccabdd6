using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PhysicsTests
{
	public class CollisionLog : MonoBehaviour
	{
		public List<Collision> entered = new List<Collision>();

		void OnCollisionEnter(Collision collision)
		{
			entered.Add(collision);
		}
	}

	public PhysicsTests()
	{
		Engine.Reset();
	}

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	[Fact]
	public void FallingBodyStopsOnBoxBelowAndBothGetCollisionEnter()
	{
		GameObject platform = Box("Platform", Vector3.zero, new Vector3(4, 1, 1));
		GameObject brick = Box("Brick", new Vector3(0.5f, 3, 0), Vector3.one);
		brick.AddComponent<Rigidbody>();
		CollisionLog platformLog = platform.AddComponent<CollisionLog>();
		CollisionLog brickLog = brick.AddComponent<CollisionLog>();

		Engine.RunSeconds(1.5f);

		Assert.Equal(1f, brick.transform.position.y, 3);
		Assert.Equal(0f, brick.rigidbody.velocity.y);
		Collision hit = Assert.Single(brickLog.entered);
		Assert.Same(platform, hit.gameObject);
		Assert.Equal(Vector3.up, hit.contacts[0].normal);
		Assert.True(hit.relativeVelocity.y > 5f);
		Assert.Same(brick, Assert.Single(platformLog.entered).gameObject);
	}

	[Fact]
	public void BodyFallingThroughTriggerEntersAndLeavesIt()
	{
		GameObject zone = Box("Zone", Vector3.zero, new Vector3(4, 1, 1));
		zone.collider.isTrigger = true;
		TriggerTest trigger = zone.AddComponent<TriggerTest>();
		GameObject brick = Box("Brick", new Vector3(0, 2, 0), Vector3.one);
		brick.AddComponent<Rigidbody>();

		Engine.RunSeconds(0.6f);
		Assert.Equal(1, trigger.numCollisions);
		Assert.Same(brick.collider, trigger.colliders[0]);

		Engine.RunSeconds(0.6f);
		Assert.Equal(0, trigger.numCollisions);
		Assert.True(brick.transform.position.y < -1f);
	}

	[Fact]
	public void RaycastAndSweepTestFindTheNearestBoxOnTheMask()
	{
		Box("Hidden", new Vector3(-5, 0, 0), Vector3.one).layer = 9;
		Box("Far", new Vector3(5, 0, 0), Vector3.one);
		GameObject near = Box("Near", new Vector3(2, 0, 0), Vector3.one);
		RaycastHit hit;

		Assert.True(Physics.Raycast(new Vector3(-10, 0, 0), Vector3.right, out hit, 20, ~(1 << 9)));
		Assert.Same(near.collider, hit.collider);
		Assert.Equal(11.5f, hit.distance, 3);
		Assert.Equal(Vector3.left, hit.normal);
		Assert.False(Physics.Raycast(new Vector3(-10, 0, 0), Vector3.right, 11f, ~(1 << 9)));

		GameObject brick = Box("Brick", new Vector3(-1, 0, 0), Vector3.one);
		brick.AddComponent<Rigidbody>().useGravity = false;
		Assert.True(brick.rigidbody.SweepTest(Vector3.right, out hit, 10));
		Assert.Same(near.collider, hit.collider);
		Assert.Equal(2f, hit.distance, 3);
	}
}
