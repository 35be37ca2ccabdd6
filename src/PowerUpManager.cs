/*
 * Runs a game's power-ups from spawn to use. Registered PowerUp objects are filtered into an
 * available set and spawned as floating pickups, either every so many placed bricks or at
 * checkpoints, depending on a settings value. A picked-up power-up either runs at once or becomes
 * an on-screen button. Pressing a button spends one Mana and keeps the power-up active until its
 * Completed event fires. Listeners are added in Init and removed in OnDestroy, and START_GAME
 * calls Reset before each run. A power-up whose Execute returns false is retried every frame from
 * Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUpManager : Singleton<PowerUpManager>
{
	/// <summary>
	/// The two _DEBUG values replace the next two when the debugHighPowerupFreq setting is on (see
	/// Init).
	/// </summary>
	const int INITIAL_POWERUP_BRICK_WAIT_DEBUG = 1;
	const int POWERUP_BRICK_WAIT_PER_POWERUP_DEBUG = 4;
	const int INITIAL_POWERUP_BRICK_WAIT = 15;
	const int POWERUP_BRICK_WAIT_PER_POWERUP = 40;
	/// <summary>
	/// Caps the per-spawn share of POWERUP_BRICK_WAIT_PER_POWERUP; with the normal values 40 / 1 =
	/// 40 is capped to 20, while 40 / 2 = 20 and 40 / 3 = 13 (integer division) pass unchanged.
	/// </summary>
	const int MAX_POWERUP_BRICK_WAIT_PER_POWERUP = 20;

	/// <summary>
	/// Buttons are created at the hidden X and slide to the shown X; row n sits at BUTTON_Y_START +
	/// n * BUTTON_Y_GAP, so the third button (n = 2) is at -210 - 232 = -442.
	/// </summary>
	const float BUTTON_X_HIDDEN = 130; 
	const float BUTTON_X_SHOWN = 0; 
	const float BUTTON_Y_START = -210; 
	const float BUTTON_Y_GAP = -116f;

	GameObject 		_gameWorld;
	GameObject 		_powerUpContainer;
	
	List<PowerUp> 		_powerUps = new List<PowerUp>();
	Dictionary<string, PowerUp> 	_powerUpMap = new Dictionary<string, PowerUp>();
	/// <summary>
	/// Registered power-ups whose VarManager int under their id is &gt;= 0 and whose isAvailable is
	/// true; rebuilt only by _UpdateAvailablePowerUps.
	/// </summary>
	List<PowerUp> 		_availablePowerUps = new List<PowerUp>();
	/// <summary>
	/// Non-instant power-ups currently held as buttons, oldest first; _AddNewPowerupButton trims it
	/// from the front together with _powerUpButtons.
	/// </summary>
	List<PowerUp> 		_pickedPowerUps = new List<PowerUp>();
	
	/// <summary>
	/// Spawned pickups not yet collected or gone off screen; they are kept out of random picks so
	/// the same one is not floating twice.
	/// </summary>
	List<PowerUp> 		_floatingPowerUps = new List<PowerUp>();
	/// <summary>
	/// Power-ups pressed and executed but not yet Completed; while it is non-empty, button presses
	/// are ignored.
	/// </summary>
	List<PowerUp> 		_activePowerUps = new List<PowerUp>();
	int 				_bricksPlaced = 0;
	/// <summary>
	/// Brick count at which the next brick-count spawn happens; -1 means no spawn is scheduled
	/// because nothing is available.
	/// </summary>
	int					_nextPowerupAmount = INITIAL_POWERUP_BRICK_WAIT;
	int					_initialPowerupBrickWait;
	int					_powerupBrickWaitPerPowerup;
	List<GameObject> 	_powerUpButtons = new List<GameObject>();
	/// <summary>
	/// Pool that random picks draw from without replacement; null after Reset and refilled from
	/// _availablePowerUps whenever it is empty.
	/// </summary>
	List<PowerUp>		_allowedPowerUps;

	bool _playerCasting = false;
	bool _enemyCasting = false;
	bool _enemyIntroActive = false;
	/// <summary>
	/// Power-up whose Execute returned false; Update keeps retrying it. There is one slot, so a
	/// later failed execute overwrites an earlier one.
	/// </summary>
	PowerUp _pendingPowerup = null;

	public List<PowerUp> powerUps { get { return _powerUps; } }
	public bool powerUpActive { get { return _activePowerUps.Count > 0; } }
	public bool powerUpButtonsAvailable { get { return _powerUpButtons.Count > 0; } }

	/// <summary>
	/// Compared as ints with SettingsManager.spawnPowerUpConditionType: 0 spawns by brick count, 1
	/// spawns at checkpoints.
	/// </summary>
	enum SpawnPowerUpConditionType{
		SpawnPowerUpByBrickCount,
		SpawnPowerUpByLevelNumber
	}

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Event handlers are added only here, so spawning and button gating do nothing until Init
	/// runs. The two objects found by name become the parents for floating pickups and for buttons.
	/// </summary>
	public void Init()
	{
		if(Singleton<SettingsManager>.Instance.debugHighPowerupFreq) {
			_initialPowerupBrickWait = INITIAL_POWERUP_BRICK_WAIT_DEBUG;
			_powerupBrickWaitPerPowerup = POWERUP_BRICK_WAIT_PER_POWERUP_DEBUG;
		} else {
			_initialPowerupBrickWait = INITIAL_POWERUP_BRICK_WAIT;
			_powerupBrickWaitPerPowerup = POWERUP_BRICK_WAIT_PER_POWERUP;
 		}
		_nextPowerupAmount = _initialPowerupBrickWait;
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, 					_HandleBrickPlaced);
		Singleton<EventManager>.Instance.AddEventListener( GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached );
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, 						_HandleGameStart);
		Singleton<EventManager>.Instance.AddEventListener(CastEffectEvent.CAST_EFFECT_STARTED, 			_HandleCastEffectStart);
		Singleton<EventManager>.Instance.AddEventListener(CastEffectEvent.CAST_EFFECT_COMPLETE, 		_HandleCastEffectComplete );
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.ENEMY_CAST_SEQUENCE_START,			_HandleEnemyCastStart );
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.ENEMY_CAST_SEQUENCE_DONE, 			_HandleEnemyCastDone );
		Singleton<EventManager>.Instance.AddEventListener(EnemyEvent.INTRODUCTION_START,				_HandleIntroductionStart );
		Singleton<EventManager>.Instance.AddEventListener(EnemyEvent.INTRODUCTION_STOP, 				_HandleIntroductionStop );
				
		_gameWorld = GameObject.Find("GameWorld");
		_powerUpContainer = GameObject.Find("PowerupButtons");
	}
	
	void OnDestroy()
	{
		// Listener removal is skipped when EventManager no longer exists, for example when it was
		// destroyed first during teardown.
		if(Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, 					_HandleBrickPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached );
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, 						_HandleGameStart);
			Singleton<EventManager>.Instance.RemoveEventListener(CastEffectEvent.CAST_EFFECT_STARTED, 			_HandleCastEffectStart);
			Singleton<EventManager>.Instance.RemoveEventListener(CastEffectEvent.CAST_EFFECT_COMPLETE, 		_HandleCastEffectComplete );
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ENEMY_CAST_SEQUENCE_START,			_HandleEnemyCastStart );
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ENEMY_CAST_SEQUENCE_DONE, 			_HandleEnemyCastDone );
			Singleton<EventManager>.Instance.RemoveEventListener(EnemyEvent.INTRODUCTION_START,				_HandleIntroductionStart );
			Singleton<EventManager>.Instance.RemoveEventListener(EnemyEvent.INTRODUCTION_STOP, 				_HandleIntroductionStop );
		}
		
		foreach(PowerUp powerUp in _powerUps)
		{
			powerUp.OnDestroy();
		}
	}
	
	/// <summary>
	/// The list index becomes the type number used by SpawnPowerUpByType. A repeated id overwrites
	/// the map entry while the list keeps both entries.
	/// </summary>
	public void RegisterPowerUp(PowerUp powerUp)
	{
		_powerUps.Add(powerUp);
		_powerUpMap[powerUp.id] = powerUp;
	}
	
	/// <summary>
	/// Returns to a clean pre-run state: it drops subscriptions, cleans up active power-ups,
	/// destroys buttons, empties the tracking lists and rebuilds availability. It also resets the
	/// floor, camera tweens and head start.
	/// </summary>
	public void Reset()
	{
		_playerCasting = false;
		_enemyCasting = false;
		_enemyIntroActive = false;
		_pendingPowerup = null;
		
		foreach(PowerUp powerup in _powerUps)
		{
			powerup.AvailabilityChanged -= _HandlePowerUpAvailabiltyChanged;
		}
		
		if(_activePowerUps != null)
		{
			foreach(PowerUp powerup in _activePowerUps)
			{
				_CleanUpPowerup(powerup);
			}
		}
		
		if(_powerUpButtons != null)
		{
			// Iterates a copy because _powerUpButtons is modified inside the loop.
			List<GameObject> listclone = new List<GameObject>(_powerUpButtons);
			foreach(GameObject obj in listclone)
			{
				_powerUpButtons.Remove(obj);
				UIDelegateButton uiDelegateButton = obj.GetComponent<UIDelegateButton>();
				uiDelegateButton.Release -= new UIDelegateButton.UIDelegateButtonEventHandler(HandlePowerupButtonPressed);
				GameObject.Destroy(obj);
			}
		}
		
		if(_activePowerUps != null)
		{
			foreach(PowerUp powerup in _activePowerUps)
			{
				powerup.Completed -= new PowerUp.PowerUpEventHandler(_HandlePowerUpCompleted);
			}
		}
		
		_pickedPowerUps = new List<PowerUp>();
		_floatingPowerUps = new List<PowerUp>();
		_activePowerUps = new List<PowerUp>();
		
		_UpdateAvailablePowerUps();
		
		_bricksPlaced = 0;
		// With nothing available the counter is set to -1, and _UpdateAvailablePowerUps schedules
		// a spawn once something becomes available.
		if(_availablePowerUps.Count > 0)
		{
			_nextPowerupAmount = _initialPowerupBrickWait;
		}
		else
		{
			_nextPowerupAmount = -1;
		}
		
		// Forces the next pick to rebuild its pool from the current availability.
		_allowedPowerUps = null;
		
		GameObject floor = GameObject.Find("/GameWorld/Floor");
		if(floor != null)
		{
			floor.transform.localPosition = new Vector3(0, 0, 5);
			iTween.Stop(floor);
		}
		
		GameObject cameraContainer = GameObject.Find("/CameraContainer");
		iTween.Stop(cameraContainer);
		
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.STOP_HEAD_START, null));
		
		Singleton<VarManager>.Instance.SetVar<int>("MaxPowerupLevelUsed", -1);
	}
	
	/// <summary>
	/// The type is an index into registration order; an out-of-range value throws.
	/// </summary>
	public void SpawnPowerUpByType(int type) {
		SpawnFloatingPowerup(_powerUps[type]);
	}
	
	/// <summary>
	/// Instantiates the pickup at (0,0,1) under GameWorld; HandleFloatingPowerOutOfScreen or
	/// HandleFloatingPowerUpPickup later takes it back off the floating list.
	/// </summary>
	public GameObject SpawnFloatingPowerup(PowerUp powerUp)
	{
		_floatingPowerUps.Add(powerUp);
		
		GameObject spawnedPowerUp = Singleton<ResourceManager>.Instance.InstantiateByName("FLOATING_POWER_UP", new Vector3(0, 0, 1),  _gameWorld);
		FloatingPowerUp floatingPowerUp = spawnedPowerUp.GetComponent<FloatingPowerUp>();
		floatingPowerUp.powerUp = powerUp;
		
		return spawnedPowerUp;
	}
	
	/// <summary>
	/// Returns null for an unknown id, which _UpdateAllowdPowerUps relies on when no purchase is
	/// recorded.
	/// </summary>
	public PowerUp GetPowerUpById(string id) {
		if(_powerUpMap.ContainsKey(id)) {
			return _powerUpMap[id];
		} else {
			return null;
		}
	}
	
	public void HandleFloatingPowerOutOfScreen(PowerUp powerUp) {
		_floatingPowerUps.Remove(powerUp);
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_DESPAWNED, powerUp.id));
	}

	public void HandleFloatingPowerUpPickup(PowerUp powerUp, Vector3 pickupPos)
	{		
		_floatingPowerUps.Remove(powerUp);
		_AddPowerUp(powerUp, pickupPos);
	}
	
	/// <summary>
	/// Repeatable pick, so a power-up already held as a button can appear again. Spawns the cloud
	/// variant marked fromEnergyUse and returns false only when the pick is null.
	/// </summary>
	public bool SpawnFloatingPowerUpByUsingEnergy() {
		PowerUp powerUp = _PickRandomPowerUp( true );
		
		if(powerUp != null) {
			_floatingPowerUps.Add(powerUp);
			
			GameObject spawnedPowerUp = Singleton<ResourceManager>.Instance.InstantiateByName("FLOATING_POWER_UP_WITH_CLOUD", new Vector3(0, 0, 1), _gameWorld);
			FloatingPowerUp floatingPowerUp = spawnedPowerUp.GetComponent<FloatingPowerUp>();
			
			floatingPowerUp.powerUp = powerUp;
			floatingPowerUp.fromEnergyUse = true;
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Retries a power-up that could not execute yet, every frame until Execute returns true.
	/// </summary>
	private void Update () {
		if(_pendingPowerup != null)
		{
			_ExecutePowerup(_pendingPowerup);
		}
	}
	
	private void _CleanUpPowerup(PowerUp powerup)
	{
		powerup.Disable();
		powerup.Completed -= new PowerUp.PowerUpEventHandler(_HandlePowerUpCompleted);
		powerup.AvailabilityChanged -= new PowerUp.PowerUpEventHandler(_HandlePowerUpAvailabiltyChanged);
		powerup.Cleanup();
	}
	
	/// <summary>
	/// Instant power-ups are enabled and executed without a button; others are enabled and shown as
	/// a button. POWERUP_ACQUIRED is sent in both cases.
	/// </summary>
	private void _AddPowerUp(PowerUp powerUp, Vector3 pickupPos)
	{
		powerUp.pickupPosition = pickupPos;
		
		if(powerUp.instant)
		{
			powerUp.Enable();
			_ExecutePowerup(powerUp);
		}
		else
		{	
			_pickedPowerUps.Add(powerUp);
			powerUp.Enable();
			_AddNewPowerupButton(powerUp);
		}

		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_ACQUIRED, powerUp.id));
	}
	
	private void _AddNewPowerupButton(PowerUp powerUp)
	{
		GameObject powerUpButtonGO = Singleton<ResourceManager>.Instance.InstantiateByName(powerUp.id + PowerUp._BUTTON );
		powerUpButtonGO.transform.parent = _powerUpContainer.transform;
		powerUpButtonGO.transform.localScale = new Vector3(1f, 1f, 1f);
		
		powerUpButtonGO.AddComponent<PowerUpButton>();
		
		_powerUpButtons.Add(powerUpButtonGO);
		
		UIDelegateButton uiDelegateButton = powerUpButtonGO.GetComponent<UIDelegateButton>();
		uiDelegateButton.SetData(powerUp);
		uiDelegateButton.Release += new UIDelegateButton.UIDelegateButtonEventHandler(HandlePowerupButtonPressed);
		
		// Slots are 1 + AdditionalPowerupSlot. With the var at 1, a third pickup removes the
		// oldest power-up and button and sends POWERUP_REPLACED.
		while(_pickedPowerUps.Count > 1 + Singleton<VarManager>.Instance.GetVar<int>("AdditionalPowerupSlot")) {
			PowerUp firstPowerUp = _pickedPowerUps[0];
			_pickedPowerUps.RemoveAt(0);
			
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_REPLACED, firstPowerUp.id));
			
			GameObject firstPowerUpButtonGO = _powerUpButtons[0];
			uiDelegateButton = firstPowerUpButtonGO.GetComponent<UIDelegateButton>();
			uiDelegateButton.Release -= new UIDelegateButton.UIDelegateButtonEventHandler(HandlePowerupButtonPressed);
			_powerUpButtons.RemoveAt(0);
			GameObject.Destroy(firstPowerUpButtonGO);
		}
		
		// Starts off to the side at its final row; with two buttons that is y = -210 + 1 * -116 =
		// -326. _PositionButtons then slides every button in.
		powerUpButtonGO.transform.localPosition = new Vector3(BUTTON_X_HIDDEN, BUTTON_Y_START + Mathf.Max(0, _powerUpButtons.Count-1)*BUTTON_Y_GAP, 0);
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_TRAIL_TARGET_CREATED, powerUpButtonGO));
		
		_PositionButtons();
	}
	
	/// <summary>
	/// Adds a wait that shrinks as more power-ups are available. With 4 available and normal
	/// values: min(40 / 4, 20) = 10, plus Random.Range(1,5) (1 to 4), so the next spawn comes 11 to
	/// 14 bricks later. From -1 it restarts counting at the current brick count.
	/// </summary>
	private void _UpdateNextPowerupAmount() {
		if(_availablePowerUps.Count > 0) {
			if(_nextPowerupAmount == -1) {
				_nextPowerupAmount = _bricksPlaced;
			}

			_nextPowerupAmount += Mathf.Min(_powerupBrickWaitPerPowerup / _availablePowerUps.Count, MAX_POWERUP_BRICK_WAIT_PER_POWERUP) + Random.Range(1,5);
		} else {
			_nextPowerupAmount = -1;
		}
	}


	/// <summary>
	/// Works only in checkpoint mode. forbiddenPowerUpLevel is a ';'-separated list of levels where
	/// no spawn happens; empty entries are skipped, so "3;;7" blocks levels 3 and 7. A non-numeric
	/// entry makes int.Parse throw.
	/// </summary>
	private void _HandleCheckpointReached( BaseEvent evt )
	{
		if(Singleton<SettingsManager>.Instance.spawnPowerUpConditionType != (int)SpawnPowerUpConditionType.SpawnPowerUpByLevelNumber)
		{
			return;
		}
		
		string[] forbiddenLevelList = Singleton<SettingsManager>.Instance.forbiddenPowerUpLevel.Split(';');
		for(int i=0 ; i<forbiddenLevelList.GetLength(0) ; i++) {
			if(forbiddenLevelList[i] == null || forbiddenLevelList[i].Length == 0) {
				continue;
			}
			
			if(int.Parse(forbiddenLevelList[i]) == Singleton<VarManager>.Instance.GetVar<int>("TowerLevel")) {
				return;
			}
		}
		
		PowerUp powerUp = _PickRandomPowerUp();
		
		if(powerUp != null) {
			SpawnFloatingPowerup(powerUp);
		}
	}
	
	private void _HandleBrickPlaced(BaseEvent evt)
	{
		if(Singleton<SettingsManager>.Instance.spawnPowerUpConditionType != (int)SpawnPowerUpConditionType.SpawnPowerUpByBrickCount)
		{
			return;
		}
		
		_SpawnPowerUp();
	}
	
	/// <summary>
	/// Bricks are counted only in the GAME state and outside tutorials that disable power-ups. A
	/// spawn needs an exact match, and the schedule advances even when the pick returns null.
	/// </summary>
	private void _SpawnPowerUp() {
		if(Singleton<StateManager>.Instance.state != "GAME")
		{
			return;
		}
		
		if(Singleton<TutorialsManager>.Instance.hasActiveTutorial && !Singleton<TutorialsManager>.Instance.currentTutorial.powerupsEnabled) {
			return;
		}
		
		_bricksPlaced++;
		
		if(_bricksPlaced == _nextPowerupAmount && _availablePowerUps.Count > 0) {
			PowerUp powerUp = _PickRandomPowerUp();
			
			if(powerUp != null) {
				SpawnFloatingPowerup(powerUp);
			}
			
			_UpdateNextPowerupAmount();
		}
	}
	
	#region Event Handlers
	private void _HandleEnemyCastStart( BaseEvent evt )
	{
		_enemyCasting = true;
	}
	
	private void _HandleEnemyCastDone( BaseEvent evt )
	{
		_enemyCasting = false;
	}
	
	private void _HandleCastEffectStart( BaseEvent evt )
	{
		_playerCasting = true;
	}
	
	private void _HandleCastEffectComplete( BaseEvent evt )
	{
		_playerCasting = false;
	}
	
	private void _HandleIntroductionStart( BaseEvent evt )
	{
		_enemyIntroActive = true;
	}
	
	private void _HandleIntroductionStop( BaseEvent evt )
	{
		_enemyIntroActive = false;
	}
	
	/// <summary>
	/// Reset removes the AvailabilityChanged subscriptions first, so this loop does not add
	/// duplicates. PowerupAtStart grants one power-up straight away, outside tutorials.
	/// </summary>
	private void _HandleGameStart(BaseEvent evt)
	{
		Reset();
		
		foreach(PowerUp powerup in _powerUps)
		{
			powerup.AvailabilityChanged += _HandlePowerUpAvailabiltyChanged;
		}
		
		if(Singleton<VarManager>.Instance.GetVar<bool>("PowerupAtStart") && !Singleton<TutorialsManager>.Instance.hasActiveTutorial)
		{
			PowerUp powerUp = _PickRandomPowerUp();
			if(powerUp != null) {
				_AddPowerUp(powerUp, new Vector3(0, 0, 0));
			}
		}
	}
	
	private void _HandleHeadStartComplete()
	{
		Singleton<BrickManager>.Instance.ResumeSpawn();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.STOP_HEAD_START, EffectEvent.NATURAL));
	}
	
	/// <summary>
	/// The checks run in order: state, then an active power-up or any cast or intro. If Mana is 0
	/// or less, USE_DEPLETED_MANA is sent and the button stays.
	/// </summary>
	private void HandlePowerupButtonPressed(UIDelegateButton uiDelegateButton, object data)
	{
		if(Singleton<StateManager>.Instance.state != "GAME" && Singleton<StateManager>.Instance.state != "INTRO") {
			return;
		}
		
		if ( _activePowerUps.Count > 0 || _playerCasting || _enemyCasting || _enemyIntroActive )
		{
			return;
		}
		
		if(Singleton<VarManager>.Instance.GetVar<int>("Mana") <= 0) {
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.USE_DEPLETED_MANA, null));
			return;
		}
				
		// Unsubscribing first keeps a second Release from running the same power-up again.
		uiDelegateButton.Release -= HandlePowerupButtonPressed;
		
		PowerUp powerUp = (PowerUp)data;
		
		powerUp.Completed += _HandlePowerUpCompleted;
		
		_activePowerUps.Add(powerUp);
		// The button leaves the list before _PositionButtons so the remaining buttons close the
		// gap.
		_powerUpButtons.Remove(uiDelegateButton.gameObject);
		
		_ExecutePowerup(powerUp);
		
		Singleton<VarManager>.Instance.AddToVar<int>("Mana", -1);
		Singleton<VarManager>.Instance.AddToVar<int>("ManaUsed", 1);	

		_PositionButtons();
		
		_pickedPowerUps.Remove(powerUp);
		
		GameObject.Destroy(uiDelegateButton.gameObject);
	}

	private void _HandlePowerUpAvailabiltyChanged(PowerUp powerUp)
	{
		_UpdateAvailablePowerUps();
	}
	
	/// <summary>
	/// On success the power-up is disabled and the pending slot cleared; otherwise it waits in
	/// _pendingPowerup for Update.
	/// </summary>
	private void _ExecutePowerup(PowerUp powerUp)
	{
		if(powerUp.Execute())
		{
			powerUp.Disable();
			_pendingPowerup = null;
		}
		else
		{
			_pendingPowerup = powerUp;
		}
	}
	
	/// <summary>
	/// Leaving _activePowerUps re-enables button presses once nothing else is active.
	/// </summary>
	private void _HandlePowerUpCompleted(PowerUp powerUp)
	{
		powerUp.Completed -= new PowerUp.PowerUpEventHandler(_HandlePowerUpCompleted);
		_activePowerUps.Remove(powerUp);
	}
	#endregion
	
	
	/// <summary>
	/// Tweens each button over 0.2 s to the shown X and the Y of its list index, after zeroing its
	/// local z.
	/// </summary>
	private void _PositionButtons()
	{
		int index = 0;
		foreach(GameObject powerUpButton in _powerUpButtons)
		{
			Vector3 v = powerUpButton.transform.localPosition;
			v.z = 0;
			powerUpButton.transform.localPosition = v; 
			
			Hashtable ht = new Hashtable();
			ht.Add("time", 0.2f);
			ht.Add("islocal", true);
			ht.Add("x", BUTTON_X_SHOWN);
			ht.Add("y", BUTTON_Y_START + index*BUTTON_Y_GAP);
			ht.Add("easetype", "easeInBack");
			
			iTween.MoveTo(powerUpButton, ht);
			
			index++;
			
		}
	}
	
	/// <summary>
	/// If Mana is 0 or less, a new ExtraManaPowerup is returned whatever the pool holds. Otherwise
	/// each allowed index is listed weight times: weights 1 and 3 give [0,1,1,1], so the second is
	/// chosen 75% of the time and a weight of 0 is never chosen.
	/// </summary>
	private PowerUp _PickRandomPowerUp(bool repeatable = false) {
		if(Singleton<VarManager>.Instance.GetVar<int>("Mana") <= 0) {
			return new ExtraManaPowerup();
		}
		
		_UpdateAllowdPowerUps( repeatable );
		
		ArrayList weightedList = new ArrayList();
		for(int i=0 ; i<_allowedPowerUps.Count ; i++) {
			PowerUp powerUp = _allowedPowerUps[i];
			for(int j=0 ; j<powerUp.spawnProbabilityWeight ; j++) {
				weightedList.Add(i);
			}
		}
		
		PowerUp result = null;
		
		if(_allowedPowerUps.Count > 0 && weightedList.Count > 0) {
			int index = (int)weightedList[ Random.Range(0, weightedList.Count) ];
			result = _allowedPowerUps[index];
		}
		
		if(result != null) {
			// The result is removed from the pool, so it is not picked again until the pool
			// refills.
			_allowedPowerUps.Remove( result );
		}
		
		return result;
	}

	
	/// <summary>
	/// Refills the pool when it is null or empty. It then consumes LastBoughtPowerUp, which, if it
	/// names a known power-up, becomes the only entry. Otherwise it filters out floating and active
	/// power-ups, and held ones unless repeatable. If filtering empties a pool that was not just
	/// refilled, the one recursive call refills it and stops there because wasNull is then true.
	/// </summary>
	private void _UpdateAllowdPowerUps(bool repeatable = false)
	{
		bool wasNull = false;
		if(_allowedPowerUps == null || _allowedPowerUps.Count == 0)
		{
			_UpdateAvailablePowerUps();
			_allowedPowerUps = new List<PowerUp>(_availablePowerUps);
			
			wasNull = true;
		}
		
		string powerId = Singleton<VarManager>.Instance.GetVar<string>("LastBoughtPowerUp");
		Singleton<VarManager>.Instance.SetVar<string>("LastBoughtPowerUp", "");
		// if player have recently buy some powerup
		// always pick the powerup that was just bought
		PowerUp boughtPower = Singleton<PowerUpManager>.Instance.GetPowerUpById( powerId );
		if(boughtPower != null) {
			_allowedPowerUps = new List<PowerUp>();
			_allowedPowerUps.Add( boughtPower );
			return;
		}
				
		List<PowerUp> clone = new List<PowerUp>();

		foreach(PowerUp powerUp in _allowedPowerUps)
		{
			//remove all currently floating powerups, must not allow spawning a powerup that is already floating
			//remove all picked powerups because we should not be able to spawn the same powerup more than once
			if(!_floatingPowerUps.Contains(powerUp)  && !_activePowerUps.Contains(powerUp)) 
			{
				if(repeatable || !_pickedPowerUps.Contains(powerUp))
				{
					clone.Add(powerUp);
				}
			}
		}
		_allowedPowerUps = clone;
		
		if(wasNull)
		{
			if(_allowedPowerUps.Count == 0)
			{
				return;
			}
		}
		
		if(_allowedPowerUps.Count == 0)
		{
			_UpdateAllowdPowerUps(false);
			//reset the available list when there are no powerups avaible
		}
	}
	
	/// <summary>
	/// Joins each item's ToString with a trailing comma, so [0,1] gives "0,1,".
	/// </summary>
	string _DebugArrayList(ArrayList list) {
		string result = string.Empty;
		foreach(var item in list) {
			result += item.ToString() + ",";
		}
		return result;
	}
	
	/// <summary>
	/// If brick-count spawning was off (-1), it is scheduled again here as soon as the rebuild
	/// runs.
	/// </summary>
	private void _UpdateAvailablePowerUps()
	{
		_availablePowerUps = new List<PowerUp>();
		for (int i = 0; i < _powerUps.Count; i++)
		{
			if(Singleton<VarManager>.Instance.GetVar<int>(_powerUps[i].id) >= 0 && _powerUps[i].isAvailable) {
				_availablePowerUps.Add(_powerUps[i]);
			}
		}
		
		if(_nextPowerupAmount == -1) {
			_UpdateNextPowerupAmount();
		}
	}
}
