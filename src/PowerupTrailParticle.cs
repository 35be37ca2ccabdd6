/*
 * Moves a particle toward an object shown by the GUI camera, converting that object's screen
 * position into world space through the main camera every frame. The particle starts in a random
 * direction and bends toward the target as attraction grows. It is destroyed half a second after
 * its first step would overshoot, or at once if the target is gone.
 */
using UnityEngine;

public class PowerupTrailParticle : MonoBehaviour 
{
	public Vector3 offset = Vector3.zero;
	bool _isLimit = false;
	float _limitPositionX = 0.0f;
	
	Vector3 randomDirection;
	public Camera targetCamera;
	public GameObject targetObj;
	float attraction;
	float velocity;
	bool trailActive;
	
	void Start ()
	{
		trailActive = true;
		
		velocity = Random.Range(40.0f, 50.0f);
		attraction = 0.0f;
		
		float range = 0.3f;
		// A random x/y direction within ±0.3 per axis, normalised, so each particle flies off at
		// its own angle at first.
		randomDirection = new Vector3(Random.Range(-range, range),Random.Range(-range, range), 0);
		randomDirection.Normalize();
		
		targetCamera = GameObject.Find("GuiCamera").camera;
	}
	
	void Update ()
	{
		if(targetObj == null) 
		{
			_DoDestroy();
			return;
		}
		
		Vector3 destination = targetCamera.WorldToScreenPoint(offset+targetObj.transform.position);
		destination = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(destination);
		destination.z = transform.position.z;
		Vector3 workingPos = transform.position;
		
		Vector3 toDestination = destination - workingPos;
		
		Vector3 forward = toDestination;
		forward.Normalize();
		
		Vector3 combination = Vector3.Slerp(randomDirection, forward, attraction);
		// Attraction moves 30% closer to 1 each frame: 0, 0.3, 0.51, 0.657, and so on, so the
		// curve depends on frame rate.
		attraction += (1.0f - attraction) * 0.3f;
		
		float movement = velocity * Time.deltaTime;
		
		// Vector3(movement, movement) has z = 0, so the step stays in the particle's x/y plane.
		combination.Scale(new Vector3(movement, movement));
		
		// The first overshooting frame stops the trail and schedules destruction without moving.
		// Afterwards, 677 shrinks each step so it lands exactly on the destination.
		if(trailActive && combination.sqrMagnitude > toDestination.sqrMagnitude)
		{
			trailActive = false;
			Invoke("_DoDestroy", 0.5f);
			return;
		}
		
		if(combination.sqrMagnitude > toDestination.sqrMagnitude)
		{
			movement = toDestination.magnitude/combination.magnitude;
			combination.Scale(new Vector3(movement, movement));
		}
		
		workingPos += combination;
		if(_isLimit && workingPos.x <= _limitPositionX) {
			workingPos.x = _limitPositionX;
		}
		
		transform.position = workingPos;
		
	}
	
	void _DoDestroy()
	{
		Destroy(gameObject);
	}
}
