/*
 * Sways the object up to 6 units either side of its starting local x, one cycle every 2π seconds,
 * with a random phase for each instance.
 */
using UnityEngine;

public class PowerUpShake : MonoBehaviour
{
	private const float _SCALING_DECREASE_FACTOR = 0.2f;
	
	private Vector3 _originalLocalScale;
	private float _timeOffset;
	
	private float originX;
	
	void Start () 
	{
		_timeOffset = Random.Range(0f,2f);
		_originalLocalScale = transform.localScale;	
		originX = transform.localPosition.x;	
	}
	
	void Update () 
	{
		float diff = 12f * ((Mathf.Sin((0.5f * Time.time + _timeOffset) * 2f) + 1f)/2f) - 6f;
		transform.localPosition = new Vector3(originX + diff, transform.localPosition.y, transform.localPosition.z);
	}
}
