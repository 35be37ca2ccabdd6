/*
 * Runs one enemy encounter in the tower game. Init picks a level and a cast limit, then spawns the
 * enemy in a holder object and waits while the enemy walks in. Once the "Height" var reaches
 * eventHeight the event resumes, and on each BRICK_SPAWNED the enemy casts a spell whose effect
 * subclasses supply through _PrepareExecuteSpell and _ExecuteSpell. After the cast limit the enemy
 * leaves, and Stop(true) runs once the event is stopping and the enemy has moved out. GAME_OVER or
 * END_GAME stop it early with Stop(false).
 */
using System;
using UnityEngine;

public class InGameEvent : MonoBehaviour
{
	/// <summary>
	/// Vertical gap between the tracked height and the enemy holder; it is also used as the
	/// holder's z position.
	/// </summary>
	private const int _EXTRA_EVENT_HEIGHT = 4;
		
	public delegate void InGameEventHandler(InGameEvent inGameEvent);
	public event InGameEventHandler OnEnemyMovedOut;
	public event InGameEventHandler OnEventDone;
	
	public VarPicker varPicker = new VarPicker();
	protected bool _ready = false;
	protected bool _showingIntro = false;
	protected TextBubble _textBubble;
	
	[HideInInspector]
	public int level = 1;
	[HideInInspector]
	public float eventHeight;
	/// <summary>
	/// Holder Y at spawn; while the event is paused the holder is never sent below it.
	/// </summary>
	private float _enemyStartY;
	
	protected GameObject _enemyObject;
	private GameObject _enemyHolder;
	private EnemyController _enemy;
	/// <summary>
	/// Set by _StartEvent and cleared by Cleanup; subclasses read it through _started.
	/// </summary>
	private bool __started = false;
	/// <summary>
	/// Once true, _CheckEventStatus ignores updates and _EndEvent does nothing again.
	/// </summary>
	private bool _stopping = false;
	protected bool _paused = false;
	/// <summary>
	/// Set when the cast limit is reached; the next brick spawn or brick change then ends the
	/// event.
	/// </summary>
	private bool _readyToEnd = false;
	/// <summary>
	/// Set when the enemy finishes moving out; Stop(true) needs it together with _stopping.
	/// </summary>
	private bool _movedOut = false;
	/// <summary>
	/// Counts only spawn-driven casts; brick-change casts are not counted.
	/// </summary>
	private int _castCount = 0;
	protected int _maxCastCount = 0;
	
	public Enemy enemy;
	
	/// <summary>
	/// Both flags are set when a cast starts. The subclass clears _eventCasting through
	/// _EventCastDone and the enemy's cast-done callback clears _enemyCasting.
	/// ENEMY_CAST_SEQUENCE_DONE fires only when both are false, and while either is set _CastSpell
	/// refuses to start another cast.
	/// </summary>
	private bool _eventCasting = false;
	private bool _enemyCasting = false;
	private bool _feedForwardDone = false;
	
	/// <summary>
	/// Y that Update eases the holder toward.
	/// </summary>
	private float _enemyTargetY;
	
	public bool readyToEnd
	{
		get { return _readyToEnd; }
	}
	
	
#region Initialization & Cleanup Methods

	/// <summary>
	/// A level of 0 derives the level from vars: with EnemyBaseLevel 2 and a count of 1 for the
	/// selected enemy, level becomes 4, and the default _SetMaxBricks then allows 4 casts. The cast
	/// limit is set before the enemy spawns, because casting can start from spawn events after
	/// that.
	/// </summary>
	public void Init(int lv = 0)
	{
		// Set event level
		if (lv == 0) {
			level = Singleton<VarManager>.Instance.GetVar<int>("EnemyBaseLevel") + Singleton<VarManager>.Instance.GetVar<int>(varPicker.selected + "_Count") + 1;
		}
		else {
			level = lv;
		}
		
		_SetMaxBricks();
		
		// Add event listeners
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, _HandleEnd);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEnd);
		
		// Dispatch event
		Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.INGAME_EVENT_STARTED, varPicker.selected) );
		
		// Set manager state
		ready = false;
		
		// Start event
		_StartFeedForward();
	}
	
	/// <summary>
	/// Cleanup runs first, so listeners and the enemy are gone before other code reacts. Only a
	/// natural end announces INGAME_EVENT_ENDED and resumes brick spawning; OnEventDone fires in
	/// both cases.
	/// </summary>
	public virtual void Stop(bool natural = true)
	{
		Cleanup(natural);
		// Ingame event end callback
		if (natural)
		{
			Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.INGAME_EVENT_ENDED, varPicker.selected + "_End") );
			Singleton<BrickManager>.Instance.ResumeSpawn();
		}
		if (OnEventDone != null)
		{
			OnEventDone(this);
		}
	}
	
	/// <summary>
	/// Forces the cast limit and runs the cast-done path as if the enemy had finished, so the event
	/// becomes ready to end; the current brick stops floating first.
	/// </summary>
	public virtual void Block()
	{
		_castCount = _maxCastCount;
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.floating = false;
		}
		_HandleCastDone();
	}
	
	/// <summary>
	/// Ignored once the event is ready to end. Otherwise it reaches the end state like
	/// _HandleCastDone but starts no laughter or move-out itself, and it lifts any physics pause a
	/// cast set.
	/// </summary>
	public virtual void Zapped()
	{
		if (_readyToEnd) return;
		
		_castCount = _maxCastCount;
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.floating = false;
		}
		
		_enemy.Zapped();
		_enemyCasting = false;
		if (_castCount >= _maxCastCount  &&  !_readyToEnd)
		{
			Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.ENEMY_CAST_DONE, null) );
			_readyToEnd = true;
			_enemy.OnMoveOutDone += _HandleMoveOutDone;
		}
		_CheckCastSequenceDone();
		
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
	}
	
	/// <summary>
	/// Releases what the event created, in this order: listeners, the subclass's _StopEvent hook,
	/// the enemy, its holder (with its tween stopped) and any text bubble. It also marks the event
	/// ready again.
	/// </summary>
	public void Cleanup(bool natural = true)
	{
		_RemoveEventListeners();
		__started = false;
		_StopEvent(natural);
		
		ready = true;
		_showingIntro = false;
		
		if (_enemy != null)
		{
			_enemy.OnFeedForwardDone -= _HandleFeedForwardDone;
			_enemy.OnCastDone -= _HandleCastDone;
			_enemy.OnMoveOutDone -= _HandleMoveOutDone;
			_enemy.OnTransformForIntroDone -= _HandleEnemyTransformForIntroDone;
			_enemy.OnTransformAfterIntroDone -= _HandleEnemyTransformAfterIntroDone;
			Destroy(_enemy.gameObject);
			_enemy = null;
		}
	
		if (_enemyHolder != null)
		{
			iTween.Stop(_enemyHolder);
			Destroy(_enemyHolder);
			_enemyHolder = null;
		}
		
		if (_textBubble != null)
		{
			Destroy(_textBubble.gameObject);
			_textBubble = null;
		}
	}
	
	/// <summary>
	/// Covers destruction without Cleanup, so global listeners don't outlive this component.
	/// </summary>
	void OnDestroy()
	{
		_RemoveEventListeners();
	}
	
	private void _RemoveEventListeners()
	{
		// The EventManager singleton may already be gone during teardown, so it is only touched
		// when it exists.
		if (Singleton<EventManager>.exists == true)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, _HandleEnd);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEnd);
			
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_CHANGED, _HandleBrickChanged);
			Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
			Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.OPEN_COMPLETED, _HandleTextBubbleOpened);
			Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.CLOSE_COMPLETED, _HandleTextBubbleClosed);
		}
		if (_enemy != null)
		{
			_enemy.Stop(); // make sure the enemy has stopped movement
			_enemy.OnFeedForwardDone -= _HandleFeedForwardDone;
			_enemy.OnCastDone -= _HandleCastDone;
			_enemy.OnMoveOutDone -= _HandleMoveOutDone;
			_enemy.OnCastExecuteStart -= _HandleCastExecuteStart;
			_enemy.OnCastExecuteStart -= _HandleCastExecuteStartAfterBrickChange;
			Destroy(_enemy.gameObject);
			_enemy = null;
		}
		// The tap handler is only added while an intro bubble is open; removing it here covers a
		// stop during the intro.
		FingerGestures.OnGestureEvent -= _HandleTap;
	}
	
#endregion

#region Event Methods

	/// <summary>
	/// One cast per level by default; subclasses may override this.
	/// </summary>
	protected virtual void _SetMaxBricks()
	{
		_maxCastCount = level;
	}
	
	private void _StartFeedForward()
	{
		_SpawnEnemy();
	}
	
	protected virtual void _StartEvent()
	{
		__started = true;
	}
	
	/// <summary>
	/// Setting both flags makes _CastSpell return at once and makes _CheckEventStatus and _EndEvent
	/// do nothing, so no further cast or end starts from incoming events.
	/// </summary>
	public void ForbidCastSpell()
	{
		_enemyCasting = true;
		_stopping = true;
	}

	protected virtual void _PauseEvent()
	{
		_paused = true;
	}
	
	/// <summary>
	/// Recomputes the holder target from the current height now that the pause floor no longer
	/// applies.
	/// </summary>
	protected virtual void _ResumeEvent()
	{
		_paused = false;
		_UpdateEnemyPosition();
	}
	
	protected virtual void _StopEvent(bool natural)
	{
	}
	
	protected virtual void _SpawnEnemy()
	{
		// Create container
		_enemyHolder = new GameObject();
		// Requires a root object named GameWorld to parent the holder.
		GameObject worldHolder = GameObject.Find("/GameWorld");
		_enemyHolder.transform.parent = worldHolder.transform;
		
		
		_enemyHolder.name = "Enemy " + varPicker.selected;
		// Example: an eventHeight of 10 places the holder at y 14, z 4. The holder starts at rest
		// because its target equals its position.
		_enemyStartY = eventHeight + _EXTRA_EVENT_HEIGHT;
		_enemyHolder.transform.position = new Vector3(0, _enemyStartY, _EXTRA_EVENT_HEIGHT);
		_enemyTargetY = _enemyStartY;

		// Create enemy
		_enemyObject = Singleton<ResourceManager>.Instance.InstantiateByName(varPicker.selected);
		_enemy = _enemyObject.GetComponent<EnemyController>();
		_enemy.transform.parent = _enemyHolder.transform;
		
		// Start feed forward (enemy walking from bottom of screen to center)
		_enemy.OnFeedForwardDone += _HandleFeedForwardDone;
		_enemy.StartFeedForward();
		// Places the enemy inside the holder at this component's local x and y.
		_enemy.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0.0f);
		
		// Add event listeners
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_CHANGED, _HandleBrickChanged);
		Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
		
		// Start event
		_PauseEvent();
		// The event starts paused; _CheckEventStatus resumes it once the tower is high enough and
		// the walk-in is done.
		_StartEvent();
	}
#endregion

#region Update Methods
	
	void Update()
	{
		if (_enemyHolder != null)
		{
			Vector3 pos = _enemyHolder.transform.position;
			
			if (pos.y != _enemyTargetY)
			{
				float diffY = _enemyTargetY - pos.y;
				float moveSpeed = 0.75f;
				// Moves 75 percent of the remaining gap per second, scaled by frame time. A gap of
				// 10 at a deltaTime of 0.02 moves 0.15, so motion slows as the gap closes.
				float newY = pos.y + diffY * moveSpeed * Time.deltaTime;
				
				
				// Snapping within 0.1 lets the exact-equality check above stop further updates.
				if (Mathf.Abs(newY - _enemyTargetY) < 0.1f)
				{
					newY = _enemyTargetY;
				}
				
				pos.y = newY;
				
				_enemyHolder.transform.position = pos;
			}
		}
		
		UpdateEvent();
	}
	
	protected virtual void UpdateEvent() 
	{
	}
	
	private void _UpdateEnemyPosition()
	{
		if (_enemyHolder != null)
		{
			// Example: Height 12 gives a target of 16. While paused, a target below the spawn Y is
			// raised to it, so the enemy doesn't sink before the event resumes.
			_enemyTargetY = Singleton<VarManager>.Instance.GetVar<float>("Height") + _EXTRA_EVENT_HEIGHT;
			
			if (_paused == true  &&  _enemyTargetY < _enemyStartY)
			{
				_enemyTargetY = _enemyStartY;
			}
		}
	}

#endregion

#region Getters & Setters

	public bool ready
	{
		get { return _ready; }
		set { _ready = value; }
	}
	
	public Vector3 enemyPosition
	{
		get { return _enemy.transform.position; }
	}
	
	protected bool _started
	{
		get { return __started; }
	}

#endregion

#region Event Handlers
	
	/// <summary>
	/// GAME_OVER and END_GAME stop the event without the natural-end notifications.
	/// </summary>
	private void _HandleEnd(BaseEvent evt)
	{
		Stop(false);
	}
	
	/// <summary>
	/// Unsubscribes itself, so the flag is set once per spawn.
	/// </summary>
	private void _HandleFeedForwardDone()
	{
		_enemy.OnFeedForwardDone -= _HandleFeedForwardDone;
		_feedForwardDone = true;
		_CheckEventStatus(false);
	}
	
	private void _HandleHeightChanged(BaseEvent evt)
	{
		_CheckEventStatus(false);
		_UpdateEnemyPosition();
	}
	
	/// <summary>
	/// Only a placed brick may start the introduction, which is why this passes true.
	/// </summary>
	private void _HandleBrickPlaced(BaseEvent evt)
	{
		_CheckEventStatus(true);
	}
	
	/// <summary>
	/// The status check runs first, so a spawn can both resume the event and cast in the same call.
	/// </summary>
	private void _HandleBrickSpawned(BaseEvent evt)
	{
		_CheckEventStatus(false);
		
		if (_paused == false)
		{
			_CastSpell(false);
		}
	}
	
	/// <summary>
	/// When the cast limit was already reached, a brick change ends the event; otherwise it does
	/// nothing.
	/// </summary>
	private void _HandleBrickChanged(BaseEvent evt)
	{
		if (_readyToEnd)
		{
			_EndEvent();
			return;
		}
	}
	
	/// <summary>
	/// Ignored while stopping or while a power-up is active. The event resumes only when the height
	/// is at or above eventHeight, the walk-in is finished and the event is still paused. When an
	/// introduction is required, it instead starts the intro, once, on a brick placement.
	/// </summary>
	private void _CheckEventStatus(bool onBrickPlaced = false)
	{
		if (_stopping || Singleton<PowerUpManager>.Instance.powerUpActive)
			return;
		
		// Start event if needed
		if ( Singleton<VarManager>.Instance.GetVar<float>("Height") >= eventHeight  &&  _feedForwardDone == true  &&  _paused == true)
		{
			if (_RequiresIntroduction())
			{
				if (_showingIntro == false  &&  onBrickPlaced == true)
				{
					_StartIntroduction();
				}
			}
			else
			{
				_ResumeEvent();
			}
		}
	}
	
	private bool _RequiresIntroduction()
	{
		if (Singleton<EnemyManager>.Instance.firstEnemy != null  &&  Singleton<EnemyManager>.Instance.firstEnemy == enemy  &&  Singleton<EnemyManager>.Instance.inFirstEnemyFlow == true  &&  Singleton<VarManager>.Instance.GetVar<float>(enemy.id + "_End_Count_Total") > 0)
		{
			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Refuses to start while any cast is in progress. A spawn-driven cast (brickChanged false)
	/// first checks the end state: it ends the event if the limit was already reached, and
	/// otherwise counts the cast. Example: with a limit of 2, spawns one and two cast, the second
	/// cast's completion sets _readyToEnd, and spawn three ends the event.
	/// </summary>
	protected virtual void _CastSpell(bool brickChanged = false)
	{
		if (_enemyCasting || _eventCasting)
		{
			return;
		}
		
		if (brickChanged == false)
		{
			if (_readyToEnd)
			{
				_EndEvent();
				return;
			}
			else
			{
				_castCount++;
			}
		}
		
		// prepare event casting
		if (brickChanged == true)
		{
			// The execute-start handler chosen here tells the subclass's _ExecuteSpell whether the
			// cast follows a brick change; only the spawn-driven handler pauses physics.
			_enemy.OnCastExecuteStart += _HandleCastExecuteStartAfterBrickChange;
		}
		else
		{
			_enemy.OnCastExecuteStart += _HandleCastExecuteStart;
		}
		_PrepareExecuteSpell(brickChanged);
		
		// start enemy casting
		_enemyCasting = true;
		_eventCasting = true;
		// Removing before adding keeps a single subscription across repeated casts, so each
		// completion runs _HandleCastDone once.
		_enemy.OnCastDone -= _HandleCastDone;
		_enemy.OnCastDone += _HandleCastDone;
		_enemy.StartCast();
		_CastSequenceStart();
		
		// add score
		Singleton<ScoreManager>.Instance.AddScoreForEnemyObstruct();
	}
	
	protected void _CastSequenceStart()
	{
		Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.ENEMY_CAST_SEQUENCE_START, null) );
	}
	
	/// <summary>
	/// Subclasses call this when their spell effect is finished.
	/// </summary>
	protected void _EventCastDone()
	{
		_eventCasting = false;
		_CheckCastSequenceDone();
	}
	
	protected void _CheckCastSequenceDone()
	{
		if (!_eventCasting  &&  !_enemyCasting)
		{
			Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.ENEMY_CAST_SEQUENCE_DONE, null) );
		}
	}
	
	/// <summary>
	/// Runs once. The event stops naturally only after the enemy's move-out has also completed.
	/// </summary>
	private void _EndEvent()
	{
		if (_stopping == false)
		{
			_PauseEvent();
			_stopping = true;
			_CheckEnemyDone();
		}
	}
	
	protected virtual void _PrepareExecuteSpell(bool brickChanged) {}
	
	protected virtual void _ExecuteSpell(bool brickChanged) {}
	
	/// <summary>
	/// Freezes play for the introduction: the current brick floats, and spawning and physics pause.
	/// The enemy then transforms, and the bubble opens when that finishes.
	/// </summary>
	private void _StartIntroduction()
	{
		_showingIntro = true;
		Singleton<EventManager>.Instance.DispatchEvent( new EnemyEvent(EnemyEvent.INTRODUCTION_START, null) );
		
		// Pause
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.GetComponent<Brick>().floating = true;
		}
		Singleton<BrickManager>.Instance.PauseSpawn();
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", true);
		
		// Transform enemy
		_enemy.OnTransformForIntroDone += _HandleEnemyTransformForIntroDone;
		_enemy.TransformForIntro();
	}

	private void _HandleEnemyTransformForIntroDone()
	{
		_enemy.OnTransformForIntroDone -= _HandleEnemyTransformForIntroDone;
		_OpenTextBubble();
	}
		
	// Text bubble
	private void _OpenTextBubble()
	{
		// The bubble is created under the object named Center and then follows the enemy object
		// with a 1-unit vertical offset.
		_textBubble = Singleton<ResourceManager>.Instance.InstantiateByName("TEXT_BUBBLE_ENEMY", new Vector3(), GameObject.Find("Center")).GetComponent<TextBubble>();
		_textBubble.transform.localScale = Vector3.one;
		_textBubble.Init();
		
		_FillTextBubbleContent();
		
		_textBubble.gameObject.GetComponent<ObjectFollower>().FollowObject(_enemyObject, new Vector3(0, 1.0f, 0), new Vector3(0, 1.0f, 0));
		
		// The listener is registered before Open is called, so an open that completes at once is
		// still seen.
		Singleton<EventManager>.Instance.AddEventListener(TextBubbleEvent.OPEN_COMPLETED, _HandleTextBubbleOpened);
		_textBubble.Open();
	}
	
	private void _FillTextBubbleContent()
	{
		// The first enemy, if it has never ended before, gets the general first-enemy text. Any
		// other case shows the enemy's own title and description and sets its INTRODUCTION_SHOWN
		// var.
		if (Singleton<EnemyManager>.Instance.firstEnemy != null  &&  Singleton<EnemyManager>.Instance.firstEnemy.id == enemy.id  &&  Singleton<VarManager>.Instance.GetVar<float>(enemy.id + "_End_Count_Total") == 0)
		{
			_textBubble.SetTitle( Singleton<LanguageManager>.Instance.GetById("ENEMY_FIRST") );
			_textBubble.SetTexts( new string[] { Singleton<LanguageManager>.Instance.GetById("ENEMY_FIRSTDESCRIPTION") } );
		}
		else
		{
			_textBubble.SetTitle( Singleton<LanguageManager>.Instance.GetById(enemy.id) );
			_textBubble.SetTexts( new string[] { Singleton<LanguageManager>.Instance.GetById(enemy.id + "DESCRIPTION") } );
			Singleton<VarManager>.Instance.SetVar<bool>(enemy.id + "INTRODUCTION_SHOWN", true);
		}
	}
	
	/// <summary>
	/// Taps are accepted only after the bubble has fully opened.
	/// </summary>
	private void _HandleTextBubbleOpened(BaseEvent evt)
	{
		Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.OPEN_COMPLETED, _HandleTextBubbleOpened);
		FingerGestures.OnGestureEvent += _HandleTap;
		
		_enemy.ShowTalking();
	}
	
	/// <summary>
	/// _HandleTap adds the close-completed listener; this removes it and starts the enemy's return
	/// transform.
	/// </summary>
	private void _HandleTextBubbleClosed(BaseEvent evt)
	{
		Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.CLOSE_COMPLETED, _HandleTextBubbleClosed);
		_enemy.OnTransformAfterIntroDone += _HandleEnemyTransformAfterIntroDone;
		_enemy.TransformAfterIntro();
	}
	
	/// <summary>
	/// Undoes each pause set by _StartIntroduction, then resumes the event and announces the end of
	/// the intro.
	/// </summary>
	private void _HandleEnemyTransformAfterIntroDone()
	{
		_enemy.OnTransformAfterIntroDone -= _HandleEnemyTransformAfterIntroDone;
		
		// Resume game
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.GetComponent<Brick>().floating = false;
		}
		Singleton<BrickManager>.Instance.ResumeSpawn();
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
		_showingIntro = false;
		_ResumeEvent();
		Singleton<EventManager>.Instance.DispatchEvent( new EnemyEvent(EnemyEvent.INTRODUCTION_STOP, null) );
	}
	
	/// <summary>
	/// Physics stays paused while a spawn-driven spell executes; _HandleCastDone lifts the pause.
	/// </summary>
	private void _HandleCastExecuteStart()
	{
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", true);
		_enemy.OnCastExecuteStart -= _HandleCastExecuteStart;
		_ExecuteSpell(false);
	}
	
	private void _HandleCastExecuteStartAfterBrickChange()
	{
		_enemy.OnCastExecuteStart -= _HandleCastExecuteStartAfterBrickChange;
		_ExecuteSpell(true);
	}
	
	/// <summary>
	/// When the count has reached the limit, it marks the event ready to end once and subscribes
	/// _HandleMoveOutDone. The enemy then laughs if it is initialized, or moves out directly if
	/// not.
	/// </summary>
	private void _HandleCastDone()
	{
		_enemyCasting = false;
		if (_castCount >= _maxCastCount  &&  !_readyToEnd)
		{
			Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.ENEMY_CAST_DONE, null) );
			_readyToEnd = true;
			_enemy.OnMoveOutDone += _HandleMoveOutDone;
			
			if (_enemy.initialized)
			{
				_enemy.StartLaughing();
			}
			else
			{
				_enemy._MoveOut();
			}
		}
		_CheckCastSequenceDone();
		
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
	}
	
	/// <summary>
	/// Notifies listeners, then stops the event if _EndEvent has already run; otherwise the stop
	/// waits for _EndEvent.
	/// </summary>
	private void _HandleMoveOutDone()
	{
		if (OnEnemyMovedOut != null)
		{
			OnEnemyMovedOut(this);
		}
		_movedOut = true;
		_CheckEnemyDone();
	}
	
	private void _CheckEnemyDone()
	{
		if (_stopping == true  &&  _movedOut == true)
		{
			Stop(true);
		}
	}
	
	/// <summary>
	/// Taps on objects whose names contain Button are ignored, so UI presses don't close the
	/// bubble. The first other tap unsubscribes, returns the enemy to normal and closes the bubble,
	/// registering for close completion first.
	/// </summary>
	private void _HandleTap(Gesture gesture)
	{
		if (gesture.Selection != null && gesture.Selection.name.Contains("Button"))
		{
			return;
		}
		if (gesture is TapGesture) {
			FingerGestures.OnGestureEvent -= _HandleTap;
			_enemy.SetNormalState();
			Singleton<EventManager>.Instance.AddEventListener(TextBubbleEvent.CLOSE_COMPLETED, _HandleTextBubbleClosed);
			_textBubble.Close();
			
			Singleton<EventManager>.Instance.DispatchEvent( new GameEvent(GameEvent.TAP, null) );
		}
	}
#endregion
}
