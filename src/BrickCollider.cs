using UnityEngine;

/// <summary>
/// Base type for the collider markers; neither method does anything yet.
/// </summary>
public class BrickCollider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
