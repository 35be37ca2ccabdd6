using UnityEngine;

/// <summary>
/// Something besides the floor that bricks are built on, such as a mini-base. It tells the brick
/// manager about itself while it exists; its height and width come from its box colliders.
/// </summary>
public class Platform : MonoBehaviour
{
	private float _realLeft;
	private float _realRight;

	void Start()
	{
		Singleton<BrickManager>.Instance.AddPlatform(this);
	}

	void OnDestroy()
	{
		if (Singleton<BrickManager>.exists)
		{
			Singleton<BrickManager>.Instance.RemovePlatform(this);
		}
	}

	/// <summary>
	/// Top of the highest box, as Floor measures it.
	/// </summary>
	public float GetRealHeight()
	{
		float height = 0;
		foreach (BoxCollider coll in gameObject.GetComponentsInChildren<BoxCollider>())
		{
			height = Mathf.Max(height, coll.bounds.max.y);
		}
		return height;
	}

	/// <summary>
	/// Measures realLeft and realRight from the boxes where they are now.
	/// </summary>
	public void CalculateWidthRange()
	{
		_realLeft = float.MaxValue;
		_realRight = float.MinValue;
		foreach (BoxCollider coll in gameObject.GetComponentsInChildren<BoxCollider>())
		{
			_realLeft = Mathf.Min(_realLeft, coll.bounds.min.x);
			_realRight = Mathf.Max(_realRight, coll.bounds.max.x);
		}
	}

	public float realLeft
	{
		get { return _realLeft; }
	}

	public float realRight
	{
		get { return _realRight; }
	}
}
