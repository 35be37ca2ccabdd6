using UnityEngine;

/// <summary>
/// Stretches the brick's sprite (not its colliders) with its speed, so a moving brick looks
/// stretched, and gives the sprite its own scale back when removed.
/// </summary>
public class BrickMovementScaleBehaviour : MonoBehaviour
{
	public float stretchPerSpeed = 0.01f;
	public float maxStretch = 0.15f;

	private tk2dBaseSprite _sprite;
	private Vector3 _baseScale;
	private Vector3 _lastPosition;

	void Start()
	{
		_sprite = GetComponent<tk2dBaseSprite>();
		if (_sprite != null)
		{
			_baseScale = _sprite.scale;
		}
		_lastPosition = transform.position;
	}

	void Update()
	{
		if (_sprite == null || Time.deltaTime <= 0)
		{
			return;
		}
		float speed = (transform.position - _lastPosition).magnitude / Time.deltaTime;
		_lastPosition = transform.position;
		float stretch = Mathf.Min(maxStretch, speed * stretchPerSpeed);
		_sprite.scale = new Vector3(_baseScale.x * (1 - stretch), _baseScale.y * (1 + stretch), _baseScale.z);
	}

	void OnDestroy()
	{
		if (_sprite != null)
		{
			_sprite.scale = _baseScale;
		}
	}
}
