/*
 * Keeps this GUI object over a world object. Each frame, the target's position plus an offset is
 * projected to the screen by the main camera, then back into world space by the "GuiCamera"
 * camera. Only the axes flagged in followAxes are copied. Nothing moves until FollowObject sets a
 * target.
 */
using UnityEngine;

public class ObjectFollower : MonoBehaviour
{
	// PRIVATE MEMBERS ==============================
	private Camera _guiCamera;
	private GameObject _followObject;
	private Vector3 _followAxes;
	private Vector3 _followOffset;

	// UNITY FUNCTIONS ==============================

	void Start()
	{
		// The GUI camera is looked up by name once; the main camera is read on every update.
		_guiCamera = GameObject.Find("GuiCamera").camera;

		if (_followObject != null) {
			_SetPosition();
		}
	}

	public void FollowObject(GameObject followObject, Vector3 followAxes, Vector3 followOffset)
	{
		_followObject = followObject;
		_followAxes = followAxes;
		_followOffset = followOffset;
	}

	void Update()
	{
		if (_followObject != null) {
			_SetPosition();
		}
	}

	private void _SetPosition()
	{
		Vector3 worldPos = _followObject.transform.position + _followOffset;
		// The screen point's z is the depth from the main camera, and ScreenToWorldPoint on the
		// GUI camera uses it as depth.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
		Vector3 newPos = _guiCamera.ScreenToWorldPoint(screenPos);

		Vector3 followPos = transform.position;
		// Any non-zero component enables that axis. With followAxes (1,0,0), only x tracks the
		// target and y and z keep their current values.
		if (_followAxes.x != 0) {
			followPos.x = newPos.x;
		}
		if (_followAxes.y != 0) {
			followPos.y = newPos.y;
		}
		if (_followAxes.z != 0) {
			followPos.z = newPos.z;
		}

		transform.position = followPos;
	}

}
