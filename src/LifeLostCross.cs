/*
 * Shows a cross on the GUI layer over a brick in the game world, then removes it after a set time
 * or as soon as the game ends. The cross is positioned once, either from Start or from the brick
 * setter, whichever runs when both the brick and the GUI camera are known.
 */
using UnityEngine;

public class LifeLostCross : MonoBehaviour
{
	/// <summary>
	/// Seconds the cross stays visible after it is positioned.
	/// </summary>
	public float time = 0.5f;
	private Camera _guiCamera; 
	private Brick _brick;
	[HideInInspector]
	public Brick brick
	{
		get
		{
			return _brick;
		}
		set
		{
			_brick = value;
			// Before Start has found the GUI camera, only the field is stored. Start positions the
			// cross later.
			if (_brick != null && _guiCamera != null )
				_SetPosition();
		}
	}
	
	private bool _positionSet = false;
	void Start ()
	{
		// This local placement is only a starting value. _SetPosition overwrites the world
		// position once a brick is known.
		transform.localPosition = new Vector3( 0, 25, 0 );
		transform.localScale = new Vector3( 1, 1, 1 );
		
		_guiCamera = GameObject.Find("GuiCamera").camera;
		if ( _brick != null )
			_SetPosition();
		Singleton<EventManager>.Instance.AddEventListener( GameEvent.END_GAME, _HandleGameEnd);
	}
	
	void _Remove()
	{
		Destroy(this.gameObject);
	}
	
	void OnDestroy()
	{
		if(Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener( GameEvent.END_GAME, _HandleGameEnd);
		}
	}
	private void _HandleGameEnd( BaseEvent evt )
	{
		// Cancels the scheduled removal, so it cannot be invoked again on an object that is being
		// destroyed.
		CancelInvoke("_Remove");
		_Remove();
	}
	
	void _SetPosition()
	{
		// Guards against moving the cross a second time when both the setter and Start reach here.
		if ( _positionSet )
			return;
		
		_positionSet = true;
		// The brick is projected through the main camera at its near clip depth. The resulting
		// screen point is then unprojected through the GUI camera into GUI world space.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(new Vector3( brick.transform.position.x, brick.transform.position.y, Camera.main.nearClipPlane));
		Vector3 guiPos = _guiCamera.ScreenToWorldPoint(screenPos);
		
		// Clamps the cross to y of at least -0.9 and x within ±0.47 in GUI world units. For
		// example, x = 0.6 becomes 0.47.
		if ( guiPos.y < -0.9f )
			guiPos.y = -0.9f;
		
		if ( guiPos.x < -0.47f )
			guiPos.x = -0.47f;
		else if ( guiPos.x > 0.47f )
			guiPos.x = 0.47f;
		transform.position = guiPos;
		Invoke("_Remove", time );
	}
}
