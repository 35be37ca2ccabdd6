/*
 * Bobs the object around its starting local position on two sine waves, with y twice as fast as x.
 * It uses real time, so it ignores Time.timeScale. A random whole-number phase from 0 to 99
 * desynchronises instances.
 */
using UnityEngine;

public class FloatingBubbleBehaviour : MonoBehaviour {
	public float offsetFactorX = .25f;
	public float offsetFactorY = .5f;
	
	private float _timeOffset;
	private Vector3 _startPos;

	// Use this for initialization
	private void Start () {
		_timeOffset = (float)Random.Range(0,100);
		_startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	private void Update () {
		var offset = new Vector3();
		offset.x = Mathf.Sin(_timeOffset + Time.realtimeSinceStartup * 1.0f) * offsetFactorX;
		offset.y = Mathf.Sin(_timeOffset + Time.realtimeSinceStartup * 2.0f) * offsetFactorY;
		transform.localPosition = _startPos + offset;
	}
}
