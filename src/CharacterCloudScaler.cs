/*
 * Pulses the object's x and y scale between 90% and 100% of its starting scale. A random phase per
 * instance keeps several clouds from pulsing in step.
 */
using UnityEngine;

public class CharacterCloudScaler : MonoBehaviour {
	private const float _SCALING_DECREASE_FACTOR = 0.1f;
	
	private Vector3 _originalLocalScale;
	private float _timeOffset;
	
	// Use this for initialization
	private void Start () {
		_timeOffset = Random.Range(0.0f, 2.0f);
		_originalLocalScale = transform.localScale;
	}
	
	// Update is called once per frame
	private void Update () {
		// (sin+1)/2 runs 0..1, so the factor runs 1 down to 0.9; the ×2 gives a period of π
		// seconds.
		float scalingFactor = 1 - (((Mathf.Sin((Time.time + _timeOffset) * 2.0f) + 1) / 2) * _SCALING_DECREASE_FACTOR);
		transform.localScale = new Vector3(_originalLocalScale.x * scalingFactor, _originalLocalScale.y * scalingFactor, 1);
	}
}
