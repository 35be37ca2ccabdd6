/*
 * Turns FingerGestures taps and drags into moves of the current brick: a tap rotates it, and a
 * drag moves it sideways in threshold steps or downward. Every gesture refreshes the brick from
 * BrickManager, and drag begin resets the tracking state. Drag updates then go through one of two
 * vertical rules chosen by SettingsManager.moveVRule. Brick spawn or change events clear the drag
 * flag, so an ongoing drag stops steering the new brick.
 */
using UnityEngine;
using System;

public class TouchControlManager : MonoBehaviour
{
	private Brick _brick;
	
	
	// Move Down variables
	private float _startX;
	private float _startY;
	private float _lowestY;
	private bool _movingDown;
	
	/// <summary>
	/// Set at drag begin and cleared on brick spawn or change; drag updates are ignored while it is
	/// false.
	/// </summary>
	private bool _dragging;
	
	/// <summary>
	/// Counts the horizontal threshold steps already applied since _startX, so each update moves
	/// only by the difference.
	/// </summary>
	private int _currentTresholdIndex;
	private int _previousDirection;
	private float _previousX;
	
	private float _timeSinceStartXSet;
	
	private float _dpiAdjustmentFactor;
	
	private float _lastDragEndTime;
	
	// iPhone 4 (retina)
	private const int IPHONE_RETINA_DPI = 326;
	
	private const float MOVE_HOR_TRESHOLD 	= 35;
	private const float MOVE_HOR_SLOW_TRESHOLD = 20;
	private const float MOVE_DOWN_TRESHOLD	= 65;
	private const float MOVE_UP_TRESHOLD	= 50;
	private const float MOVE_DOWN_BACK_TRESHOLD	= 20;
		
	void Start()
	{
		var dpi = Screen.dpi;
		
		if (dpi == 0)
		{
			dpi = IPHONE_RETINA_DPI;
		}
		
		// Scales pixel distances to a 326 dpi screen. A 163 dpi screen gives 2, halved to 1 on a
		// tablet, and a reported dpi of 0 is treated as 326.
		_dpiAdjustmentFactor = IPHONE_RETINA_DPI / dpi;
		
 		bool istablet = ZoomCamera.IsTablet();
 		if(istablet)
        {
            _dpiAdjustmentFactor /= 2;
        }
	}
	
	
	void Update()
	{
		_timeSinceStartXSet += Time.deltaTime;
	}
	
	
	void OnEnable()
	{		
		FingerGestures.OnGestureEvent += HandleGestureEvent;
			
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_CHANGED, _HandleBrickSpawned);
	}
	
	void OnDestroy() 
	{
		RemoveListeners();
	}
	
	void OnDisable() 
	{
		RemoveListeners();
	}
	
	private void RemoveListeners()
	{
		FingerGestures.OnGestureEvent -= HandleGestureEvent;
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_CHANGED, _HandleBrickSpawned);
		}
	}
	
	private void _HandleBrickSpawned(BaseEvent evt)
	{
		_dragging = false;
	}
	
	void HandleGestureEvent(Gesture gesture)
	{
		if(Singleton<BrickManager>.Instance.currentBrick == null)
		{
			_brick = null;
		}
		else
		{
        	_brick = Singleton<BrickManager>.Instance.currentBrick.GetComponent<Brick>();
		}
		
		if(gesture is TapGesture)
		{
			HandleTap((TapGesture) gesture);
		}
		else if(gesture is DragGesture)
		{
			DragGesture dragGesture = (DragGesture)gesture;
			if(dragGesture.Phase == ContinuousGesturePhase.Started)
			{
				HandleDragBegin(dragGesture);
			}
			else if(dragGesture.Phase == ContinuousGesturePhase.Updated)
			{
				HandleDragMove(dragGesture);
			}
			else if(dragGesture.Phase == ContinuousGesturePhase.Ended)
			{
				HandleDragEnd(dragGesture);
			}
		}
	}

	void HandleTap(TapGesture gesture)
	{
		if(_brick == null)
		{
			return;
		}
		
		// drag end 过后，延迟0.1秒内都不响应点击，防止点击确定建造造成的误差
		if(Time.time - _lastDragEndTime < 0.1f)
		{
			return;
		}
		
		if(gesture.Selection && gesture.Selection.name.Contains("Button"))
		{
			return;
		}
		
		// 如果有窗口打开时，窗口产生的点击不进入“点击”的手势响应，而是直接由窗口截获
		if(Singleton<PopupManager>.Instance.openPopupCount > 0)
		{
			return;
		}
		
		_brick.rotateRight();
	}
	
	void HandleDragBegin(DragGesture gesture)
	{
		if(_brick == null)
		{
			return;
		}
		
		if(gesture.Fingers.Count == 0)
		{
			return;
		}
		
		_dragging = true;
		
		var pos = gesture.Fingers[0].Position;

		_startX = pos.x;
		_previousX = _startX;
		_startY = pos.y;
		_lowestY = _startY;
		_movingDown = false;
		
		_currentTresholdIndex = 0;
		_previousDirection = 0;
		
		SetBrickPosition(pos);
	}
	
	void HandleDragEnd(DragGesture gesture)
	{
		// Recorded before the brick check, so taps right after any drag are suppressed even
		// without a brick.
		_lastDragEndTime = Time.time;
		
		if(_brick == null)
		{
			return;
		}
		
		_brick.setMoveDown(false);
	}
	
	void HandleDragMove(DragGesture gesture)
	{
		if(_dragging && gesture.Fingers.Count > 0)
		{
			var finger0 = gesture.Fingers[0];
			SetBrickPosition(finger0.Position, gesture.DeltaMove);	
		}
		
	}
	
	private void SetBrickPosition(Vector2 fingerPos)
	{
		SetBrickPosition(fingerPos, Vector2.zero);
	}
	
	private void SetBrickPosition(Vector2 fingerPos, Vector2 deltaMove)
	{
		if(_brick == null)
		{
			return;
		}
		
		if(Singleton<SettingsManager>.Instance.moveVRule == 1)
		{
			_SetBrickPositionWithRule1(fingerPos, deltaMove);
		}
		else if(Singleton<SettingsManager>.Instance.moveVRule == 2)
		{
			_SetBrickPositionWithRule2(fingerPos, deltaMove);
		}
	}
	
	private void _SetBrickPositionWithRule1(Vector2 fingerPos, Vector2 deltaMove)
	{
		float yDiff = _SetYPosWithRule1(fingerPos, deltaMove);
		
		// Horizontal movement is blocked while a downward drag is active or while the finger is
		// past the down threshold.
		if(_movingDown || yDiff < -Singleton<SettingsManager>.Instance.moveDownThreshold)
		{		
			return;
		}
		
		_SetXPos(fingerPos, deltaMove);
	}
	
	private void _SetBrickPositionWithRule2(Vector2 fingerPos, Vector2 deltaMove)
	{
		if(deltaMove.x != 0) 
		{
			// Chooses by the slope of this frame's movement. With a scale of 1, a delta of (10, 4)
			// gives 0.4 and moves sideways. A delta with zero x always takes the vertical rule.
			if(Mathf.Abs(deltaMove.y / deltaMove.x) < Singleton<SettingsManager>.Instance.directionJudgementScale) 
			{
				_SetXPos(fingerPos, deltaMove);
			}
			else
			{
				_SetYPosWithRule2(fingerPos, deltaMove);
			}
		}  
		else
		{
			_SetYPosWithRule2(fingerPos, deltaMove);
		}
	}
	
	private float _SetYPosWithRule1(Vector2 fingerPos, Vector2 deltaMove)
	{
		// yDiff is negative when the finger is below the drag start, and the downward delta is
		// passed to MoveDown as a positive amount.
		var yDiff = (fingerPos.y - _startY) * _dpiAdjustmentFactor;
		
		// Move down
		if(yDiff < -Singleton<SettingsManager>.Instance.moveDownThreshold)
		{
			if(fingerPos.y < _lowestY)
			{
				_lowestY = fingerPos.y;
			}
			
			_movingDown = true;
			_brick.setMoveDown(true);
			
			_brick.MoveDown(-deltaMove.y);
		}
		
		// Move up
		if(fingerPos.y > _lowestY + Singleton<SettingsManager>.Instance.moveUpThreshold)
		{
			_movingDown = false;
			_brick.setMoveDown(false);
		}
		
		return yDiff;
	}
	
	private float _SetYPosWithRule2(Vector2 fingerPos, Vector2 deltaMove)
	{
		var yDiff = (fingerPos.y - _startY) * _dpiAdjustmentFactor;
		
		if(fingerPos.y < _lowestY)
		{
			_lowestY = fingerPos.y;
		}
		
		// Down mode is switched on for every vertical update. The brick only moves once the finger
		// is at least the threshold below start and not rising this frame; _previousX is then
		// reset so a later sideways step measures from here.
		_brick.setMoveDown(true);
		
		if(yDiff < 0 && deltaMove.y <= 0 && Mathf.Abs(yDiff) >= Singleton<SettingsManager>.Instance.moveDownThreshold)
		{
			_previousX = fingerPos.x;
			_movingDown = true;
			
			_brick.moveVertically(deltaMove.y * Singleton<SettingsManager>.Instance.moveVMultiplier);
		}
		
		return yDiff;
	}
	
	private void _SetXPos(Vector2 fingerPos, Vector2 deltaMove)
	{
		var xxDiff = fingerPos.x - _previousX;
		_brick.SendMessage("OnFingerMove", xxDiff, SendMessageOptions.DontRequireReceiver);
		
		var xdir = 0;
		if(xxDiff > 0)
		{
			xdir = 1;
		}
		if(xxDiff < 0)
		{
			xdir =-1;
		}
		if(xxDiff != 0)
		{
			_timeSinceStartXSet = 0;
		}
		
		if(xdir != 0)
		{
			// A change of direction restarts measurement from the last position, so reversing does
			// not first have to undo earlier steps.
			if(_previousDirection != xdir)
			{
				_startX = _previousX;
				_currentTresholdIndex = 0;
			}
			
			_previousDirection = xdir;
		}
		
		_previousX = fingerPos.x;
		
		// With the reset switch on, a pause of more than 0.5 s in sideways movement also restarts
		// measurement at the current position.
		if(_timeSinceStartXSet > 0.5f && Singleton<SettingsManager>.Instance.moveHGestureResetSwitch == 1)
		{
			_startX = fingerPos.x;
			_currentTresholdIndex = 0;
			_timeSinceStartXSet = 0;
		}
		
		float xDiff = (fingerPos.x - _startX) * _dpiAdjustmentFactor;
				
		var absxDiff = Mathf.Abs(xDiff);
		var dir = xDiff > 0 ? 1 : -1;
		
		int index = 0;
		int threIndex = 0;
		float check = 0;
		
		string tresholdStr = Singleton<SettingsManager>.Instance.moveHorizontlaThreshold;
		
		// A trailing semicolon is trimmed and written back to the settings, so Split yields no
		// empty last entry.
		if(tresholdStr.EndsWith(";")) 
		{
			Singleton<SettingsManager>.Instance.moveHorizontlaThreshold = tresholdStr.Substring(0, tresholdStr.Length - 1);
		}
		
		var tresholds = Singleton<SettingsManager>.Instance.moveHorizontlaThreshold.Split(';');
		
		// Adds the semicolon-separated widths until their sum exceeds the distance, counting
		// crossings in threIndex, and the last width repeats. With "35;20" and a distance of 80,
		// the sum passes 35, 55 and 75 and stops at 95, giving 3. An empty or non-positive last
		// width ends the count.
		while(check <= absxDiff)
		{
			var text = tresholds[index];
			if(text != null && text.Length > 0)
			{
				check += int.Parse(text);
			}
			if(check > absxDiff)
			{
				break;
			}
			if(index < tresholds.GetLength(0) - 1)
			{
				index++;
			}
			else if(text == null || text.Length == 0 || int.Parse(text) <= 0)
			{
				break;
			}
			threIndex++;
		}
		
		// Moves by the steps gained or lost since the last update, in the direction of the finger
		// from _startX.
		var times = Mathf.Abs(_currentTresholdIndex - threIndex);
		_brick.moveHorizontally(times * Singleton<SettingsManager>.Instance.brickMoveStep * dir);
		
		_currentTresholdIndex = threIndex;
		
		// After a sideways step the vertical start is reset, so rule 1 measures downward drags
		// from the current height.
		if(times > 0)
		{
			_startY = fingerPos.y;				
		}
	}
}
