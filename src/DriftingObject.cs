/*
 * Moves the object rightward along world x at a speed picked once in Start, between 0.25 and 0.4
 * units per second, so instances drift at slightly different rates. Setting drifting to false
 * pauses the movement.
 */
using UnityEngine;

public class DriftingObject : MonoBehaviour {

    float _driftFactor;

    const float _DRIFT_FACTOR_MIN = 0.25f;

    const float _DRIFT_FACTOR_MAX = 0.4f;

    bool _drifting = true;

	// Use this for initialization
	void Start () {
        _driftFactor = Random.Range(_DRIFT_FACTOR_MIN, _DRIFT_FACTOR_MAX);
    }
	
	// Update is called once per frame
	void Update () {
        if (_drifting) {
            Vector3 pos = transform.position;
            pos.x += _driftFactor * Time.deltaTime;
            transform.position = pos;
        }
	}

    public bool drifting {
        get {
            return _drifting;
        }
        set { 
            _drifting = value;
        }

    }
}
