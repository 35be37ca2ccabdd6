/*
 * Pulses the object in x and y. The scalar runs from 1 down to 0.92 and back once every 2π
 * seconds, with a random phase for each instance.
 */
using UnityEngine;

public class PowerUpScaler : MonoBehaviour
{
	private const float _SCALING_DECREASE_FACTOR = 0.08f;
	
	private Vector3 _originalLocalScale;
	private float _timeOffset;
		
	private float originX;
	private float originRotateX;
	
	void Start () 
	{
		_timeOffset = Random.Range(0f,2f);
		_originalLocalScale = transform.localScale;
		originX = 0f;
	}
	
	void Update () 
	{
		float scalar = 1f - (Mathf.Sin((0.5f * Time.time + _timeOffset) * 2f) + 1f)/2f * _SCALING_DECREASE_FACTOR;
		transform.localScale = new Vector3(_originalLocalScale.x * scalar, _originalLocalScale.y * scalar, 1f);
	}
}
