/*
 * Spins its object endlessly about the z axis at a constant rate, clockwise when rotateClockwise
 * is set, taking _rotationTime seconds per loop.
 */
using UnityEngine;
using System.Collections;

public class RotationTween : MonoBehaviour {
	public bool rotateClockwise;
	private float _rotationTime = 4.0f;
	
	// Use this for initialization
	void Start () {
		Vector3 direction;
		if (rotateClockwise) {
			direction = new Vector3(0, 0, -1);
		} else {
			direction = new Vector3(0, 0, 1);
		}
		
		Hashtable ht = new Hashtable();
		ht.Add("amount", direction);
		ht.Add("time", _rotationTime);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("looptype", iTween.LoopType.loop);
		iTween.RotateBy(gameObject, ht);
	}
	
	/// <summary>
	/// Read only once in Start, so set it before Start runs.
	/// </summary>
	public float rotationTime {
		set {
			_rotationTime = value;
		}
	}
}
