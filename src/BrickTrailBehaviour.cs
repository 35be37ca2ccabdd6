using UnityEngine;

/// <summary>
/// While enabled, leaves a fading copy of the brick's sprite behind it every few hundredths of a
/// second, so a fast brick draws a trail.
/// </summary>
public class BrickTrailBehaviour : MonoBehaviour
{
	private const float _INTERVAL = 0.03f;

	private float _nextCopyTime;

	void Update()
	{
		if (Time.time < _nextCopyTime)
		{
			return;
		}
		_nextCopyTime = Time.time + _INTERVAL;

		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (sprite == null)
		{
			return;
		}

		GameObject copy = new GameObject("BrickTrail");
		copy.transform.position = transform.position;
		copy.transform.rotation = transform.rotation;
		copy.transform.localScale = transform.lossyScale;
		tk2dSprite copySprite = copy.AddComponent<tk2dSprite>();
		copySprite.SetSprite(sprite.Collection, sprite.spriteId);
		copySprite.color = sprite.color;
		copy.AddComponent<SpeedUpMotionBlurEffect>();
	}
}
