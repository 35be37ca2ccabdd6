/*
 * Drives one falling game brick through its life: the player controls it, it lands and becomes a
 * physics body, then it freezes into the tower. Each frame _UpdateController moves the controlled
 * brick down through the collision controller and switches it to physics once it has collided.
 * Collision callbacks set placed and collided, which fire events and hand off to the active state
 * controller. Collider size, kinematic mode and the cached real height depend on shared flags
 * (_physical, _frozen, _physicsPaused, underControl), so those flags must be changed through the
 * methods that call _UpdateKinematic.
 */
using System;
using System.Collections;
using UnityEngine;
public class Brick : StateMachineFlowController {

	public int brickNr;
	public delegate void BrickEventHandler(Brick brick);
	public event BrickEventHandler MoveCompleted;
	public event BrickEventHandler StateControllerEnableCompleted;

	/// <summary>
	/// Trail hysteresis: the trail turns on above 10 and off below 3; between the two it keeps its
	/// last setting.
	/// </summary>
	private const float _ADD_BRICK_TRAIL_SPEED_THRESHOLD = 10;
	private const float _REMOVE_BRICK_TRAIL_SPEED_THRESHOLD = 3;

	private const int _MIN_DRAG_DOWN_SPEED = 5;
	private const int _MAX_DRAG_DOWN_SPEED = 30;

	private const int _MAX_DRAG_DOWN_VELOCITY = 5;

	/// <summary>
	/// Set in _CreateCollisionController, which subclasses may override; cleared in _Cleanup.
	/// </summary>
	protected BrickCollisionController _collisionController;

	[HideInInspector]
	public bool collided;
	/// <summary>
	/// Written through the placed property so the false-to-true change fires BRICK_PLACED;
	/// PlaceAsTutorialBrick writes it directly.
	/// </summary>
	private bool _placed;
	private bool _hasLabel;
	private bool hasPrintedDust;

	[HideInInspector]
	public float shrink = .1f;

	[HideInInspector]
	public bool floating;

	[HideInInspector]
	public bool controllableWhileFloating;

	[HideInInspector]
	public bool allowMoveDown = true;

	protected float _freezeDelayEndTime = -1;

	protected bool _prevOnScreen = true;
	protected bool _onScreen = true;
	/// <summary>
	/// float.MinValue is the "not yet measured" sentinel checked by GetRealHeight.
	/// </summary>
	private float _realHeight = float.MinValue;

	public bool isEventBrick;

	public BrickType type;
	/// <summary>
	/// Indexed by (int)type in freezeWithDelay, so the order must follow the BrickType values and
	/// cover all seven.
	/// </summary>
	private string[] freezeResource = new string[]{"BrickIFreeze", "BrickL1Freeze", "BrickL2Freeze", "BrickZ1Freeze", "BrickZ2Freeze", "BrickTFreeze", "BrickSFreeze"};

	protected bool underControl;
	public int coinsWorth
	{
		get{
			return _brickStateController.coinsWorth;
		}
	}
	protected bool _moveDown;

	protected bool _physical;
	protected bool _frozen;
	protected bool _physicsPaused;

	protected bool _tiny;

	protected bool _large;

	protected bool _fallenOutOffSceen;

	private bool _movingToPostion;

	private float _speed;
	private float _speedWhenPlaced;

	private GameObject whiteLayer;

	private GameObject shine;

	public bool needAddCoin = true;

	private GameObject _coin;

	public bool needAddCoinEffect;

	void Start(){
		whiteLayer = WBTools.FindChildByName(gameObject,"White");
		if(whiteLayer != null){
			whiteLayer.SetActive(false);
		}
	}

	void OnDestroy(){
		Transform stroke = gameObject.transform.FindChild("stroke");
		if(stroke != null){
			GameObject.Destroy(stroke.gameObject);
		}
		tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
		if(animator != null){
			animator.AnimationCompleted = null;
			animator.Stop();
		}
	}

	/// <summary>
	/// Builds the collision controller and reads rigidbody settings. Registers four state
	/// controllers, each hooked through the AddStateController override, then starts in NORMAL.
	/// </summary>
	protected override void _Init()
	{
		base._Init();

		shine = WBTools.FindChildByName(gameObject, "Shine");

		if (shine != null)
		{
			shine.SetActive(false);
		}

		_CreateCollisionController();
		_collisionController.BrickCollisionEnter += _HandleBrickCollisionEnter;
		_collisionController.BrickCollisionExit += _HandleBrickCollisionExit;

		rigidbody.drag=Singleton<SettingsManager>.Instance.brickDrag;
		rigidbody.angularDrag=Singleton<SettingsManager>.Instance.brickAngularDrag;
		rigidbody.interpolation=Singleton<SettingsManager>.Instance.brickInterpolation;
		rigidbody.collisionDetectionMode=Singleton<SettingsManager>.Instance.brickCollisionDetectionMode;
		// Gravity stays off while the brick is steered; _UpdateController moves it by hand until
		// MakePhysical, PlaceInWorld or PlaceAsTutorialBrick turn gravity on.
		rigidbody.useGravity = false;

		_SetMass();



		AddStateController("NORMAL", gameObject.AddComponent<NormalBrickStateController>());
		GoldenBrickStateController goldenController = gameObject.AddComponent<GoldenBrickStateController>();
		goldenController.shine = shine;
		AddStateController("GOLDEN", goldenController);

		IceBrickStateController iceController = gameObject.AddComponent<IceBrickStateController>();
		iceController.shine = shine;
		AddStateController("ICE", iceController);
		AddStateController("STABILIZE", gameObject.AddComponent<StabilizeBrickStateController>());

		stateMachine.state = "NORMAL";
	}

	/// <summary>
	/// shrink is derived as 1 - colliderSize; for example, a colliderSize of 0.9 gives a shrink of
	/// 0.1, and the collider-size methods use twice that.
	/// </summary>
	protected virtual void _CreateCollisionController()
	{
		_collisionController = gameObject.AddComponent<BrickCollisionController>();
		if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY"))
		{
			// Contact effects are only wired in high quality; MakePhysical removes this handler
			// 0.1 s later.
			_collisionController.CollisionContact += _HandleCollisionContact;
		}

		shrink = 1 - Singleton<SettingsManager>.Instance.colliderSize;
		_collisionController.shrink = shrink;
	}

	protected override void _Cleanup()
	{
		base._Cleanup();

		if (_collisionController != null)
		{
			_collisionController.BrickCollisionEnter -= _HandleBrickCollisionEnter;
			_collisionController.BrickCollisionExit -= _HandleBrickCollisionExit;
			_collisionController.CollisionContact -= _HandleCollisionContact;
			Destroy(_collisionController);
			_collisionController = null;
		}
	}

	/// <summary>
	/// Subscribing here means every state added through this class relays its StateEnableCompleted
	/// as this brick's StateControllerEnableCompleted.
	/// </summary>
	protected override void AddStateController(string state, StateController stateController)
	{
		base.AddStateController(state, stateController);

		((BrickStateController)stateController).StateEnableCompleted += _HandleStateControllerEnableCompleted;
	}

	/// <summary>
	/// Null when the active controller is not a BrickStateController.
	/// </summary>
	private BrickStateController _brickStateController
	{
		get
		{
			return _stateController as BrickStateController;
		}
	}

	public BrickCollisionController collisionController
	{
		get
		{
			return _collisionController;
		}
	}

	public string state
	{
		get
		{
			return stateMachine.state;
		}
	}

	public BrickStateData stateData
	{
		get
		{
			return stateMachine.stateData as BrickStateData;
		}
	}

	public void ChangeState(string state, BrickStateData data = null)
	{
		stateMachine.ChangeState(state, data);
	}

	private void _HandleStateControllerEnableCompleted()
	{
		if (StateControllerEnableCompleted != null)
		{
			StateControllerEnableCompleted(this);
		}
	}

	/// <summary>
	/// Height is cached before the frozen check, so frozen bricks still refresh it. After that come
	/// the auto-freeze check, the delayed freeze and the switch to physics. Downward movement runs
	/// only for a controlled brick; a floating brick moves only if it is controllable and move-down
	/// is held.
	/// </summary>
	protected override void _UpdateController()
	{
		float deltaTime=Time.deltaTime;
		_CalculateRealHeight();

		if(_frozen){
			return;
		}

		_StopFallingWhenFreezing();

		if (_freezeDelayEndTime > 0 && Time.time >= _freezeDelayEndTime)
		{
			_HandleFreezeWithDelay();
		}

		if (collided && !_physical)
		{
			MakePhysical();
		}

		_UpdateOnScreen();


		if (!underControl || (floating && !controllableWhileFloating) || (floating && controllableWhileFloating && !_moveDown))
			return;

		// Base drop speed plus the current speed-up, both read fresh each frame.
		float dropSpeed = Singleton<VarManager>.Instance.GetVar<float>("BrickDropSpeed") + Singleton<VarManager>.Instance.GetVar<float>("DropSpeedSpeedUp");

		if (allowMoveDown)
		{
			if (!_moveDown) // to restore speed when a player releases his finger
			{
				// Rule 1 decays a boosted speed exponentially. With bufferingTime 0.5 and
				// deltaTime 0.02, _speed is multiplied by 0.96 each frame and snaps to dropSpeed
				// once it is within 10 percent of it.
				if (Singleton<SettingsManager>.Instance.moveVRule == 1)
				{
					if (Singleton<SettingsManager>.Instance.bufferingTime > 0)
					{
						_speed *= (1 - 1 / Singleton<SettingsManager>.Instance.bufferingTime * deltaTime);

						if (_speed < dropSpeed * 1.1f)
						{
							_speed = dropSpeed;
						}
					}
					else
					{
						_speed = dropSpeed;
					}
				}
				else if (Singleton<SettingsManager>.Instance.moveVRule == 2)
				{
					if (_speed < Singleton<SettingsManager>.Instance.speedNeverStop)
					{
						_speed = dropSpeed;
					}
				}
			}

			// The trail belongs to the manager's current brick, not necessarily this one, and is
			// skipped when that brick is the roof.
			Brick currentBrick = Singleton<BrickManager>.Instance.currentBrick;
			if (currentBrick != Singleton<BrickManager>.Instance.roof)
			{
				BrickTrailBehaviour brickTrailBehaviour = currentBrick.GetComponent<BrickTrailBehaviour>();
				if (brickTrailBehaviour == null)
				{
					brickTrailBehaviour = Singleton<BrickManager>.Instance.currentBrick.gameObject.AddComponent<BrickTrailBehaviour>();
				}

				if (_speed > _ADD_BRICK_TRAIL_SPEED_THRESHOLD)
				{
					brickTrailBehaviour.enabled = true;
				}
				else if (_speed < _REMOVE_BRICK_TRAIL_SPEED_THRESHOLD)
				{
					brickTrailBehaviour.enabled = false;
				}
			}

			// The downward step is speed times deltaTime times brickScale. GetMoveAndHit returns
			// the part of the move the colliders allow, with a nudge overlap of 0.
			gameObject.transform.position += _collisionController.GetMoveAndHit(new Vector3(0, -1.0f * deltaTime * _speed * Singleton<SettingsManager>.Instance.brickScale, 0), 0);
		}
	}

	/// <summary>
	/// Accumulates drag velocity into _speed, capped at maxDragDownSpeed; floating bricks ignore
	/// it.
	/// </summary>
	public void MoveDown(float velocity)
	{
		if (floating)
			return;

		_speed += velocity * Singleton<SettingsManager>.Instance.dragDownVecMultiplier * Time.deltaTime;
		if(_speed > Singleton<SettingsManager>.Instance.maxDragDownSpeed){
			_speed = Singleton<SettingsManager>.Instance.maxDragDownSpeed;
		}
	}

	/// <summary>
	/// On-screen state is also refreshed after all Update calls, so a brick that falls below the
	/// camera in the physics step is caught in the same frame.
	/// </summary>
	void LateUpdate()
	{
		_UpdateOnScreen();
	}

	private void _UpdateOnScreen()
	{
		_prevOnScreen = _onScreen;

		float height = GetRealHeight();
		float cameraHeight = Singleton<VarManager>.Instance.GetVar<float>("CameraHeight");

		// A brick counts as off screen once its real height drops below CameraHeight.
		// _fallenOutOffSceen is set only when a falling brick makes that change, and nothing here
		// clears it.
		_onScreen = height >= cameraHeight;
		if (!_fallenOutOffSceen && _prevOnScreen && !_onScreen && IsFalling())
			_fallenOutOffSceen = true;
	}

	/// <summary>
	/// Falling means a physics body that is not paused and not counted as part of the tower.
	/// </summary>
	public bool IsFalling()
	{
		if (_physical && !_physicsPaused && !isPartOfTower)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Hands control to the player: non-physical and non-kinematic. Colliders are rebuilt, then
	/// shrunk by 2*shrink; MakePhysical grows them back by the same amount.
	/// </summary>
	public void SetUnderControl()
	{
		underControl = true;
		collided = false;
		_physical = false;
		_UpdateKinematic();
		rigidbody.mass = Singleton<SettingsManager>.Instance.currentBrickMass;

		_collisionController.CreateColliders();

		_SetToSmallSize();
	}

	/// <summary>
	/// Places the brick directly as a frozen physics body with gravity, skipping the collision
	/// path.
	/// </summary>
	public void PlaceInWorld(bool showFreezeSprite = true)
	{
		underControl = false;
		collided = true;

		_physical = true;
		_UpdateKinematic();
		rigidbody.useGravity = true;
		Freeze(showFreezeSprite,true);
	}

	/// <summary>
	/// With updateFrozenState false, _frozen stays as it was, so the brick does not stop its
	/// per-frame update. It is still recorded as the manager's freezing brick and still gets the
	/// effects.
	/// </summary>
	public void Freeze(bool showFreezeSprite = true, bool updateFrozenState = true)
	{
		if (updateFrozenState){
			_frozen = true;
		}

		Singleton<BrickManager>.Instance.freezingBrick = gameObject;

		_UpdateKinematic();

		if (showFreezeSprite)
		{
			_ShowFlash();
			tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
			if(animator != null && animator.GetClipByName("newFreeze") != null){
				animator.Play("newFreeze");
				animator.AnimationCompleted = _HandleFreezeAnimationCompleted;
			}
			// Random.Range with int arguments excludes the maximum, so this picks suffix 1, 2 or
			// 3.
			GameObject poof = Singleton<ResourceManager>.Instance.InstantiateByName("BRICK_PLACED_POOF_" + UnityEngine.Random.Range(1,4), transform.position, null);
			poof.transform.localScale = new Vector3(4,4,4);
		}

		// The coin effect is one-shot per brick because the flag is cleared after starting it.
		if(needAddCoinEffect && Singleton<SettingsManager>.Instance.coinCheckpoint > 0){
			StartCoroutine(_CoinEffectForSolidified(3.0f,transform.position));
			needAddCoinEffect = false;
		}
	}

	/// <summary>
	/// The coin particle spawns right away; the wait only delays the end of the coroutine.
	/// </summary>
	private IEnumerator _CoinEffectForSolidified(float delay,Vector3 pos){
		GameObject coin = Singleton<ResourceManager>.Instance.InstantiateByName("COIN_PARTICLE",pos,null);
		coin.transform.localEulerAngles =  new Vector3(-90,-90,0);
		yield return new WaitForSeconds(delay);
	}

	/// <summary>
	/// Runs after newFreeze ends: drops the stroke outline and settles on the freeze clip. The
	/// handler is cleared so it fires only once.
	/// </summary>
	private void _HandleFreezeAnimationCompleted(tk2dSpriteAnimator caller,tk2dSpriteAnimationClip currentClip){
		if(gameObject != null){
			Transform stroke = gameObject.transform.FindChild("stroke");
			if(stroke != null){
				GameObject.Destroy(stroke.gameObject);
			}
			tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
			if(animator != null && animator.GetClipByName("freeze") != null){
				animator.Play("freeze");
				animator.AnimationCompleted = null;
			}
		}
	}

	/// <summary>
	/// Attaches a "stroke" outline child once, scaled by the brick's own scale, and schedules
	/// Freeze. _UpdateController fires it when Time.time reaches the end time; calling again
	/// restarts the delay.
	/// </summary>
	public void freezeWithDelay(float delay){
		Transform stroke = gameObject.transform.FindChild("stroke");
		if(stroke == null){
			GameObject strokeImg = Singleton<ResourceManager>.Instance.InstantiateByName(freezeResource[(int)type],transform.position,gameObject,transform.rotation);
			strokeImg.name = "stroke";
			strokeImg.transform.localScale = new Vector3(gameObject.transform.localScale.x * strokeImg.transform.localScale.x,gameObject.transform.localScale.y * strokeImg.transform.localScale.y,strokeImg.transform.localScale.z);
		}
		_freezeDelayEndTime = Time.time + delay;
	}

	private void _HandleFreezeWithDelay()
	{
		// Reset first so the freeze fires only once for this delay.
		_freezeDelayEndTime = -1;
		Freeze(true, true);
	}

	/// <summary>
	/// Spawns one staggered coroutine per coin, and each coin also counts toward the earned totals.
	/// The amount doubles while ItemDoubleCoin is above 0, and larger amounts use shorter
	/// intervals. For 4 coins with interval d, the delays are 0.3, 0.3+d, 0.3+2d and 0.3+3d.
	/// BrickWorth records the count after doubling.
	/// </summary>
	public virtual void AddCoins(int coinObjectsAmount)
	{
		if(!needAddCoin){
			return ;
		}

		if(Singleton<VarManager>.Instance.HasVar("ItemDoubleCoin") && Singleton<VarManager>.Instance.GetVar<int>("ItemDoubleCoin") > 0){
			coinObjectsAmount*=2;
		}

		float delay = 0.3f;
		float interval = Coin.DEFAULT_APPEARANCE_DELAY;
		if(coinObjectsAmount >= Coin.MAJOR_SPEEDUP_THRESHOLD){
			interval = Coin.MAJOR_SPEEDUP_APPEARANCE_DELAY;
		}else if(coinObjectsAmount >= Coin.MINOR_SPEEDUP_THRESHOLD){
			interval = Coin.MINOR_SPEEDUP_APPEARANCE_DELAY;
		}

		for (int i = 0; i < coinObjectsAmount; i++)
		{
			StartCoroutine(_AddCoin(delay));
			delay += interval;
		}

		Singleton<VarManager>.Instance.SetVar<int>("BrickWorth", coinObjectsAmount);
	}

	/// <summary>
	/// Reads the brick's position when the delay ends, so coins follow a brick that is still
	/// moving.
	/// </summary>
	private IEnumerator _AddCoin(float delay)
	{
		yield return new WaitForSeconds(delay);
		Vector3 pos = transform.position;

		_PlayCoinAnime(pos);

		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.COIN, null));
		Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarned", 1);
		Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarnedInCheckpoins", 1);
	}

	/// <summary>
	/// Visual only, with no counters changed: coins appear at a fixed position every 0.1 s,
	/// starting at 0.1 s.
	/// </summary>
	public void AddCoinsEffect(int coinObjectsAmount,Vector3 pos){
		
		float delay = 0.1f;
		float interval = 0.1f;
		for (int i = 0; i < coinObjectsAmount; i++)
		{
			StartCoroutine(_AddCoinEffect(delay,pos));
			delay += interval;
		}
	}

	private IEnumerator _AddCoinEffect(float delay,Vector3 pos)
	{
		yield return new WaitForSeconds(delay);

		_PlayCoinAnime(pos);
	}
		
	private void _HandleBrickCollisionExit(BrickCollider brickCollider)
	{
	}

	/// <summary>
	/// Ignored while MoveToPostion is tweening. The brick becomes placed on touching a platform or
	/// a placed or frozen brick. Only the first collision is passed to the state controller;
	/// setting collided makes the next update call MakePhysical.
	/// </summary>
	private void _HandleBrickCollisionEnter(BrickCollider brickCollider)
	{
		if (_movingToPostion)
		{
			return;
		}

		if (!placed)
		{
			if (brickCollider is PlatformCollider)
			{
				placed = true;
			}

			if (!placed)
			{
				Brick brick = brickCollider.gameObject.GetComponent<Brick>();
				if (brick != null)
				{
					if (brick.placed || brick.frozen)
					{
						placed = true;
					}
				}
			}
		}

		if (collided)
		{
			return;
		}
		_brickStateController.HandleCollision(brickCollider);

		underControl = false;
		collided = true;
	}

	/// <summary>
	/// Runs the same hand-off as a first collision, with no collider, and sets placed first so
	/// BRICK_PLACED fires.
	/// </summary>
	public void ForcePlaceBrick()
	{
		placed = true;
		_brickStateController.HandleCollision(null);
		underControl = false;
		collided = true;
	}

	/// <summary>
	/// Bypasses the placed setter, so speedWhenPlaced, physicsPaused and the flash are not updated;
	/// BRICK_PLACED is dispatched here instead.
	/// </summary>
	public void PlaceAsTutorialBrick()
	{
		collided = true;
		underControl = false;
		_physical = true;
		_placed = true;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_PLACED, this));
		rigidbody.useGravity = true;
		_UpdateKinematic();
	}

	public void MakePhysical()
	{
		// Control colliders are destroyed. The contact listener stays for 0.1 s so landing
		// contacts can still spawn dust.
		_collisionController.DestroyColliders();
		Invoke("_RemoveContactListener", 0.1f);

		_physical = true;
		_SetToNormalSize();
		rigidbody.useGravity = true;
		_UpdateKinematic();

		_brickStateController.MakePhysical();
	}

	private void _RemoveContactListener()
	{
		_collisionController.CollisionContact -= _HandleCollisionContact;
	}

	/// <summary>
	/// A controlled brick is always non-kinematic. Otherwise it is kinematic unless it is physical,
	/// unfrozen, unpaused and not in STABILIZE.
	/// </summary>
	protected virtual void _UpdateKinematic()
	{
		if (rigidbody == null)
			return;
		
		if (underControl)
		{
			rigidbody.isKinematic = false;
		}
		else
		{
			rigidbody.isKinematic = !_physical || _frozen || state == "STABILIZE" || _physicsPaused;
		}
	}

	/// <summary>
	/// Negative values shrink the colliders; _SetToNormalSize applies the opposite change, so the
	/// two calls must stay paired.
	/// </summary>
	private void _SetToSmallSize()
	{
		_collisionController.SetColliderSize(-2f * shrink, -2f * shrink);
	}

	private void _SetToNormalSize()
	{
		_collisionController.SetColliderSize(2f * shrink, 2f * shrink);
	}


	private void _SetMass()
	{
		rigidbody.mass = Singleton<SettingsManager>.Instance.brickMass;
	}

	/// <summary>
	/// GetRotationAndHitLeft returns the rotation the colliders permit. X is then clamped to the
	/// play area, and ROTATE and BRICK_MOVED are both sent.
	/// </summary>
	public void rotateLeft()
	{
		if (Singleton<GameManager>.Instance.paused)
			return;
		if (Singleton<VarManager>.Instance.GetVar<int>("RotationAllowed") == 0 || (floating && !controllableWhileFloating))
			return;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROTATE, null));
		gameObject.transform.Rotate(_collisionController.GetRotationAndHitLeft(90f));
		_CapXPosition();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_MOVED, this));
	}

	public void rotateRight()
	{
		if (Singleton<GameManager>.Instance.paused)
			return;
		if (Singleton<VarManager>.Instance.GetVar<int>("RotationAllowed") == 0 || (floating && !controllableWhileFloating))
			return;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROTATE, null));
		gameObject.transform.Rotate(_collisionController.GetRotationAndHitRight(-90f));
		_CapXPosition();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_MOVED, this));
	}

	public void moveHorizontally(float h)
	{
		if (Singleton<GameManager>.Instance.paused)
			return;
		if (Singleton<VarManager>.Instance.GetVar<int>("MoveHorizontallyAllowed") == 0 || (floating && !controllableWhileFloating))
			return;
		// Tiny bricks move in proportion to their scale; for example, with scale 0.5 an input of 1
		// moves 0.5 * brickScale.
		float deltaX = h*Singleton<SettingsManager>.Instance.brickScale;
		if(tiny){
			deltaX *= gameObject.transform.localScale.x; 
		}
		// Nudging into neighbours is turned off while physics is paused or the brick is in
		// STABILIZE.
		bool nudgeAllowed = !(_physicsPaused || state == "STABILIZE");
		float oldX = gameObject.transform.position.x;
		gameObject.transform.position += _collisionController.GetMoveAndHit(new Vector3(deltaX, 0, 0), nudgeAllowed ? Singleton<SettingsManager>.Instance.nudgeOverlap : 0);
		_CapXPosition();
		// BRICK_MOVED is only sent when the clamped X really changed.
		if (!Equals(oldX, gameObject.transform.position.x))
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_MOVED, this));
		}
	}

	public void moveVertically(float v)
	{
		if (Singleton<GameManager>.Instance.paused)
			return;
		if (Singleton<VarManager>.Instance.GetVar<int>("MoveHorizontallyAllowed") == 0 || (floating && !controllableWhileFloating))
			return;
		float startSpeed = Singleton<VarManager>.Instance.GetVar<float>("BrickDropSpeed") + Singleton<VarManager>.Instance.GetVar<float>("DropSpeedSpeedUp");
		// Turns a downward swipe into speed. With startSpeed 2, v -0.5 and deltaTime 0.02, the
		// result is 2 + 2.5 = 4.5, which is then clamped between startSpeed and maxDragDownSpeed.
		_speed = startSpeed - v / Time.deltaTime * 0.1f;
		_speed = _speed < Singleton<SettingsManager>.Instance.maxDragDownSpeed ? _speed : Singleton<SettingsManager>.Instance.maxDragDownSpeed;
		_speed = _speed < startSpeed ? startSpeed : _speed;
	}

	public void setMoveDown(bool v)
	{
		if (v)
		{
			if (Singleton<VarManager>.Instance.GetVar<int>("MoveDownAllowed") == 0 || (floating && !controllableWhileFloating))
				return;
			// MOVE_DOWN_STARTED fires only on the off-to-on change, while MOVE_DOWN_STOPPED fires
			// on every false call. A refused true leaves _moveDown unchanged.
			if (!_moveDown)
			{
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.MOVE_DOWN_STARTED, null));
			}
		}
		else
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.MOVE_DOWN_STOPPED, null));
		}
		_moveDown = v;
	}

	public bool moveDown
	{
		get { return _moveDown; }
	}

	/// <summary>
	/// Horizontal only: the sweep stops the brick shrink units short of the first hit along the
	/// move.
	/// </summary>
	public void Move(Vector3 targetPos)
	{
		RaycastHit hitInfo = new RaycastHit();
		Vector3 delta = targetPos - transform.position;
		delta.y = 0;
		if (gameObject.rigidbody.SweepTest(delta.normalized, out hitInfo, (delta.magnitude + shrink)))
		{
			delta = delta.normalized * (hitInfo.distance - shrink);
		}
		gameObject.transform.position += delta;
	}

	private void _CapXPosition()
	{
		Vector3 position = gameObject.transform.position;
		if (position.x < -Singleton<SettingsManager>.Instance.maxBrickPosition)
		{
			position.x = -Singleton<SettingsManager>.Instance.maxBrickPosition;
		}
		else if (position.x > Singleton<SettingsManager>.Instance.maxBrickPosition)
		{
			position.x = Singleton<SettingsManager>.Instance.maxBrickPosition;
		}
		gameObject.transform.position = position;
	}

	/// <summary>
	/// Kinematic bodies keep the last cached height. A brick that was never measured keeps
	/// float.MinValue, which reads as off screen.
	/// </summary>
	private void _CalculateRealHeight()
	{
		if (rigidbody.isKinematic)
		{
			return;
		}
		_realHeight = _collisionController.GetRealHeight();
	}

	public float GetRealHeight()
	{
		if (_realHeight == float.MinValue)
		{
			_CalculateRealHeight();
		}

		return _realHeight;
	}

	public float GetRealBottom()
	{
		return _collisionController.GetRealBottom();
	}

	public float GetRealWidth()
	{
		return _collisionController.GetRealWidth();
	}

	public float GetRealLeft()
	{
		return _collisionController.GetRealLeft();
	}

	public float GetRealRight()
	{
		return _collisionController.GetRealRight();
	}

	/// <summary>
	/// Finds the leftmost and rightmost collider edges and, for ties, the lower bottom at each
	/// side. The Rect slots carry (minX, leftBottomY, maxX, rightBottomY), not a position and a
	/// size.
	/// </summary>
	public Rect GetLeftAndRigthBottom()
	{
		float minX = float.MaxValue;
		float maxX = float.MinValue;
		float leftBottomY = float.MaxValue;
		float rightBottomY = float.MaxValue;
		foreach (Collider collider in _collisionController.colliders)
		{
			float colliderMinX = collider.bounds.min.x;
			float colliderMaxX = collider.bounds.max.x;
			if (colliderMinX < minX){
				minX = colliderMinX;
				leftBottomY = collider.bounds.min.y;
			}
			else if (colliderMinX.Equals(minX))
			{
				if (collider.bounds.min.y < leftBottomY)
					leftBottomY = collider.bounds.min.y;
			}
			if (colliderMaxX > maxX){
				maxX = colliderMaxX;
				rightBottomY = collider.bounds.min.y;
			}
			else if (colliderMaxX.Equals(maxX))
			{
				if (collider.bounds.min.y < rightBottomY)
					rightBottomY = collider.bounds.min.y;
			}
		}

		return new Rect(minX, leftBottomY, maxX, rightBottomY);
	}
		
	public bool frozen
	{
		get { return _frozen; }
	}

	public bool tiny
	{
		get
		{
			return _tiny;
		}
		set
		{
			_tiny = value;
		}
	}

	public bool large
	{
		get
		{
			return _large;
		}
		set
		{
			_large = value;
		}
	}

	public bool physicsPaused
	{
		get { return _physicsPaused; }
		set
		{
			_physicsPaused = value;
			// Pausing or resuming changes kinematic mode at once.
			_UpdateKinematic();
		}
	}

	public bool hasLabel
	{
		get { return _hasLabel; }
		set {
			_hasLabel = value;
		}
	}

	[HideInInspector]
	public bool placed
	{
		get { return _placed; }
		set
		{
			bool oldPlaced = _placed;
			_placed = value;
			// Only the false-to-true change records the landing speed, fires BRICK_PLACED, copies
			// the global pause flag and flashes.
			if (!oldPlaced && _placed)
			{
				_speedWhenPlaced = _speed;
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_PLACED, this));
				physicsPaused = Singleton<VarManager>.Instance.GetVar<bool>("PHYSICS_PAUSED");
				_ShowFlash();
			}
		}
	}

	public bool isPartOfTower
	{
		get
		{
			// A brick belongs to the tower while paused, frozen, reported so by the collision
			// controller, or physical in STABILIZE.
			return _physicsPaused || frozen || _collisionController.isPartOfTower || (_physical && state == "STABILIZE");
		}
		set
		{
			//hack to handle returning from local storage
		}
	}

	public bool fallenOutOfScreen
	{
		get
		{
			return _fallenOutOffSceen;
		}
		set
		{
			// hack for resuming from local storage
		}
	}

	/// <summary>
	/// Tweens over 1.5 s in unscaled time. _movingToPostion blocks collision handling until iTween
	/// calls _OnMoveCompleted by name on this object.
	/// </summary>
	public void MoveToPostion(Vector3 targetPosition)
	{
		_movingToPostion = true;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("time", 1.5f);
		hashtable.Add("easetype", "easeInOutQuart");
		hashtable.Add("position", targetPosition);
		hashtable.Add("ignoretimescale", true);
		hashtable.Add("oncomplete", "_OnMoveCompleted");
		hashtable.Add("oncompletetarget", gameObject);
		iTween.MoveTo(gameObject, hashtable);
	}

	private void _OnMoveCompleted()
	{
		_movingToPostion = false;
		if (MoveCompleted != null)
		{
			MoveCompleted(this);
		}
	}

	/// <summary>
	/// Fades the white overlay from 0.7 to 0 alpha over 0.35 s in high quality only;
	/// _BrickFlashComplete hides it.
	/// </summary>
	private void _ShowFlash()
	{
		if(whiteLayer != null && Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY")){
			float flashVal = 0.7f;
			whiteLayer.SetActive(true);
			_BrickFlashUpdate(flashVal);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("from",flashVal);
			hashtable.Add("to",0.0f);
			hashtable.Add("time",0.35f);
			hashtable.Add("onupdate","_BrickFlashUpdate");
			hashtable.Add("oncomplete","_BrickFlashComplete");
			iTween.ValueTo(gameObject,hashtable);
		}
	}

	private void _BrickFlashUpdate(float val){
		if(whiteLayer != null){
			whiteLayer.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,val);
		}
	}

	private void _BrickFlashComplete(){
		if(whiteLayer != null){
			whiteLayer.SetActive(false);
		}
	}

	private void _ShowBrickPlacedEffect()
	{
		foreach (Collider collider in _collisionController.collidingObjects.Keys)
		{
			// Each poof sits half the brick-to-collider offset beyond the brick centre, at 0.2 of
			// its prefab scale.
			Vector3 pos = transform.position + (transform.position - collider.transform.position) / 2;
			GameObject effect = Singleton<ResourceManager>.Instance.InstantiateByName("POOF", pos, null);
			effect.transform.localScale = effect.transform.localScale * 0.2f;
		}
	}

	private void _HandleCollisionContact(Vector3 pos)
	{
		if (!Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY") || NETools.IsNotPlayingGame()){
			return;
		}

		// Only contacts within 0.2 above the brick's real bottom count. A hard landing spawns dust
		// once; softer landings spawn a poof on each such contact, since hasPrintedDust stays
		// false.
		if (pos.y < (GetRealBottom() + 0.2f))
		{
			if (!hasPrintedDust)
			{
				if (speedWhenPlaced > Singleton<SettingsManager>.Instance.poundedSpeed)
				{
					hasPrintedDust = true;
					Vector3 dustPos = pos;
					dustPos.x = gameObject.transform.position.x;
					dustPos.y += 1f;
					Singleton<ResourceManager>.Instance.InstantiateByName("BRICK_PLACED_DUST", dustPos, null);
				}
				else
				{
					Singleton<ResourceManager>.Instance.InstantiateByName("BRICK_PLACED_POOF_" + UnityEngine.Random.Range(1,4), pos, null);
				}
			}

		}
	}

	public float speedWhenPlaced
	{
		get { return _speedWhenPlaced; }
	}

	/// <summary>
	/// Asks the manager whether this falling brick may freeze now, and freezes it if so.
	/// </summary>
	private void _StopFallingWhenFreezing()
	{
		if (Singleton<BrickManager>.Instance.CanFallingBrickFreeze(this))
		{
			Freeze();
		}
	}

	/// <summary>
	/// Sets absolute values: mass 8 and double scale.
	/// </summary>
	public void Enlarge()
	{
		gameObject.rigidbody.mass = 8f;

		large = true;
		Vector3 scale=new Vector3(2,2,1);
		gameObject.transform.localScale = scale;
	}

	public void Shrink()
	{
		float factor=0.5f;
		// The mass is halved from its current value, while the scale is set to an absolute 0.5.
		gameObject.rigidbody.mass *= factor; 
		tiny=true;
		Vector3 scale=new Vector3(factor,factor,1);
		gameObject.transform.localScale = scale;
	}

	/// <summary>
	/// Switches to the ICE state and plays the hitFrozen clip when an animator exists.
	/// </summary>
	public void ToIce(){
		ChangeState("ICE");
		tk2dSpriteAnimator animator = gameObject.GetComponent<tk2dSpriteAnimator>();
		if(animator != null){
			tk2dSpriteAnimationClip clip = animator.GetClipByName("hitFrozen");
			animator.Play(clip);
		}
	}

	private void _PlayCoinAnime(Vector3 pos){
		// The coin is shifted 2 units back on z with a random x offset within ±0.5. It rises 2
		// units over 0.5 s, then removeCoin is called on it.
		pos.z -= 2f;
		pos.x += UnityEngine.Random.Range(-0.5f,0.5f);
		GameObject coin = Singleton<ResourceManager>.Instance.InstantiateByName("COIN", pos, null);

		Hashtable hashtable = new Hashtable();
		hashtable.Add("time",0.5f);
		hashtable.Add("y", 2);
		hashtable.Add("oncomplete","removeCoin");
		hashtable.Add("oncompletetarget",coin);
		iTween.MoveAdd(coin, hashtable);
	}

	public void MoveUp()
	{
		Vector3 targetPosition = transform.position;
		// Target height is the tower's Height plus the spawn offset plus 4, with x and z kept.
		targetPosition.y = Singleton<VarManager>.Instance.GetVar<float>("Height") + Singleton<SettingsManager>.Instance.brickSpawnOffset + 4;
		MoveToPostion(targetPosition);
	}
}
