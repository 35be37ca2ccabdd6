/*
 * Runs the brick flow of a tower-stacking round: spawns the player-controlled brick from a random
 * pool of prefab indexes, tracks every brick in lists, and removes or strips bricks that leave
 * play. Each frame Update drifts bricks by FLOATING_SPEED, writes the tower height to the
 * VarManager "Height" var, deletes bricks that fall below REMOVAL_Y or off screen, and spawns a
 * new brick when none is under control. Game, placement, checkpoint and stage events reach it
 * through EventManager listeners that Start registers and OnDestroy removes. At a checkpoint,
 * FreezeBricks staggers the freezing of loose bricks, then an Invoke chain releases the current
 * brick again. Shared values such as NextBrick, BrickDropSpeed and the in-tower counts pass
 * through VarManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// The BrickManager manages all bricks in the game. 
/// It is responsible for creating, deleting and placing the bricks.
/// </summary>
public class BrickManager : Singleton<BrickManager>
{
	private const float _MESSAGE_DRIFT_TIME = 3.24f;
	
	/// <summary>
	/// World y below which Update deletes a brick, whatever its state.
	/// </summary>
	public const float REMOVAL_Y = -10;
	/// <summary>
	/// Example: with CameraHeight 100, a frozen brick below y 40 is stripped by
	/// _RemoveBrickFromPhysics.
	/// </summary>
	private const int REMOVE_FROM_PHYSICS_DIST = 60; // in respect to the camera height
	
	/// <summary>
	/// A brick number is an index into this array; NextBrick, the random pool and the forbidden
	/// list all hold such indexes.
	/// </summary>
	public GameObject[] objectPrefabs;
	
	/// <summary>
	/// Baseline for CalculateHeight and GetWidthExRangeForBrick; FreezeBricks reparents frozen
	/// bricks under it.
	/// </summary>
	public GameObject floor;
	
	public InputManager _inputManager;
	
	[HideInInspector]
	public float pierkAmount;     // Interpolated pierk amount, this is to make transition between different levels
	
	/// <summary>
	/// Prefab indexes left out of the random pick; _ForbidBrickForCurrentTowerLevel refills it at
	/// game start and at each checkpoint.
	/// </summary>
	private ArrayList _forbiddenBrickNumbers = new ArrayList();
	/// <summary>
	/// Pool of indexes: each pick removes its number, and an empty or null pool is rebuilt with
	/// every index, so all allowed types come up before any repeats.
	/// </summary>
	private ArrayList _availableBrickNrs;
	private int _labelCount;
	/// <summary>
	/// The brick under player control; Update sets it to null once it collides, and the next frame
	/// spawns a replacement.
	/// </summary>
	private Brick _currentBrick;
	
	/// <summary>
	/// Assigned from outside through the freezingBrick setter and cleared in _ContinueBrickWork;
	/// CanFallingBrickFreeze compares falling bricks against it.
	/// </summary>
	private GameObject _freezingBrick;
	
	private GameObject _parent;
	
	private Brick _roof;
	
	/// <summary>
	/// Bricks that still have physics; _RemoveBrickFromPhysics moves stripped ones to
	/// _disabledBricks, which Update still drifts and Reset destroys.
	/// </summary>
	private List<Brick> _bricks = new List<Brick>();
	private List<GameObject> _disabledBricks = new List<GameObject>();
	/// <summary>
	/// RemoveBrick and _HandleGameEnd remove from this list but _RemoveBrickFromPhysics does not,
	/// so stripped bricks still count in _HandleCheckpointReached.
	/// </summary>
	private List<Brick> _activeBricks = new List<Brick>(); // Same bricks as _bricks but without disabled bricks
	
	/// <summary>
	/// Platforms registered through AddPlatform; they raise the height baseline and widen the
	/// ranges in GetWidthExRangeForBrick.
	/// </summary>
	private List<Platform> _platforms = new List<Platform> ();
	/// <summary>
	/// GameObjects of every brick FreezeBricks has handled; only Reset empties it.
	/// </summary>
	private List<GameObject> _frozenBricks = new List<GameObject>();
	
	public float pierkTresshold = 1.5f;
	public int pierkBrickCount = 3;
	
	private float _height;
	
	private bool _spawnPaused = true;
	/// <summary>
	/// True for one second after NextBrick, so that Update does not spawn the replacement at once.
	/// </summary>
	private bool _switchingBrick = false;
	/// <summary>
	/// True while a checkpoint freeze with a positive height difference runs; CreateNewBrick does
	/// nothing meanwhile, and CHECKPOINT_END clears it.
	/// </summary>
	private bool _isFreezingTowerLevel = false;
	
	/// <summary>
	/// Example: _activeBricks held 12 at the previous checkpoint and holds 20 now, so the last
	/// level took 8 bricks.
	/// </summary>
	private int _brickCountOfLastTowerLevel = 0;
	private int _recordedBrickCount = 0;
	
	public GameObject freezingBrick{
		set {this._freezingBrick = value;}
	}
	
	/// <summary>
	/// Casts a ray from the GUI camera through the screen point and returns false when it hits any
	/// collider, true otherwise.
	/// </summary>
	private bool ShouldProcessTouch(int fingerIndex, Vector2 position)
	{
		Camera guiCamera = Singleton<SceneManager>.Instance.GetObject ("GuiCamera").camera;
		Ray ray = guiCamera.ScreenPointToRay (position);
		
		bool hasHit = Physics.Raycast (ray, Mathf.Infinity);
		
		return !hasHit;
	}
	
	public Brick roof {
		get { return this._roof; } 
	}
	
	public int brickCountOfLastTowerLevel {
		get { return this._brickCountOfLastTowerLevel; }
	}
	
	// Use this for initialization
	void Start ()
	{
		// The parent is the root GameObject for everything that needs to follow the camera
		this._parent = GameObject.Find("GameWorld");
		
		// Every listener added here has a matching removal in OnDestroy; an event name added to
		// one list must be added to the other.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, this._HandleGameStart);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, this._HandleGameEnd);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, this._HandleBrickPlaced);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.ROOF_PLACED, this._HandleRoofPlaced);
		
		Singleton<EventManager>.Instance.AddEventListener("PHYSICS_PAUSED", this._HandlePhysicsPausedChanged);
		
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, this._HandleCheckpointReached);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, this._HandleCheckpointEnd);
		
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, this._HandleStage);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, this._HandleStage);
		
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_EXIT, this._HandleStage);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_EXIT, this._HandleStage);
		
		// Reset clears all lists and unpauses spawning, though Update still spawns only while the
		// game state allows it.
		Reset ();
	}
	
	
	void OnDestroy()
	{
		// Stops pending Invoke calls such as _SwitchDone and _ContinueBrickWork, so none runs on a
		// destroyed manager.
		CancelInvoke();
		
		// Listeners are removed only while the EventManager singleton still exists.
		if (Singleton<EventManager>.exists) 
		{
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.START_GAME, this._HandleGameStart);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.END_GAME, this._HandleGameEnd);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.BRICK_PLACED, this._HandleBrickPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.ROOF_PLACED, this._HandleRoofPlaced);
			
			Singleton<EventManager>.Instance.RemoveEventListener ("PHYSICS_PAUSED", this._HandlePhysicsPausedChanged);
			
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.CHECKPOINT_REACHED, this._HandleCheckpointReached);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.CHECKPOINT_END, this._HandleCheckpointEnd);
			
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.REWARD_STAGE_ENTER, this._HandleStage);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.TERMINATION_STAGE_ENTER, this._HandleStage);
			
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.REWARD_STAGE_EXIT, this._HandleStage);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.TERMINATION_STAGE_EXIT, this._HandleStage);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Drift moves localPosition, so it is relative to each brick's parent; stripped bricks are
		// moved as well so they keep pace with the rest. Example: speed 2 at 0.016 s per frame
		// lifts each brick by 0.032.
		if (Singleton<StateManager>.Instance.state == "GAME" || Singleton<StateManager>.Instance.state == "TERMINATING")
		{
			if(this._bricks != null)
			{
				float speed = Singleton<VarManager>.Instance.GetVar<float>("FLOATING_SPEED");

				if(speed != 0) 
				{
					foreach(Brick brick in this._bricks)
			         {
							Vector3 pos = brick.transform.localPosition;
							pos.y += speed * Time.deltaTime;
							
							brick.transform.localPosition = pos;
			         }
					
					foreach (GameObject brick in this._disabledBricks)
					{
						Vector3 pos = brick.transform.localPosition;
						pos.y += speed * Time.deltaTime;
							
						brick.transform.localPosition = pos;
					}
				}
			}
		}
		
		// Height is recalculated every frame, also outside play, before the early return below.
		this._UpdateHeight();
		
		// When NETools reports that no game is being played, the rest of Update still runs in the
		// PAUSE and PLACE_ROOF states.
		if (NETools.IsNotPlayingGame() && Singleton<StateManager>.Instance.state != "PAUSE"
			&& Singleton<StateManager>.Instance.state != "PLACE_ROOF")
		{
			// game is not active
			return;
		}
		
		// If the roof is on the screen, make sure its in the world immediately
		if (this._roof != null && !this._roof.frozen && this._roof.GetRealHeight () < Singleton<VarManager>.Instance.GetVar<float>("CameraHeight"))
		{
			this._roof.ForcePlaceBrick();
		}
		
		
		
		// if the current brick fell off the screen, delete it
		if (this._currentBrick != null && this._currentBrick.GetComponent<Brick>().GetRealHeight() < Singleton<VarManager>.Instance.GetVar<float>("CameraHeight"))
		{
			// A controlled brick that sinks below CameraHeight counts as discarded; the roof is
			// exempt inside _DeleteCurrentBrick.
			this._DeleteCurrentBrick();
		}
		
		// A brick spawns only when none is controlled, spawning is not paused and no NextBrick
		// swap is pending.
		if (this._currentBrick == null && !this._spawnPaused && !this._switchingBrick)
		{
			this.CreateNewBrick();
		}
		
		if (this._currentBrick != null)
		{
			this._inputManager.updateControls(this._currentBrick);
			
			if(this._currentBrick.collided)
			{
				// The field is set to null before dispatch, so listeners reading currentBrick
				// already see no controlled brick.
				Brick collidedBrick = this._currentBrick;
				this._currentBrick = null;
				
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_COLLIDED, collidedBrick));
				
			}
		}
		
		// check if bricks that fell off the screen should be deleted
		List<Brick> _bricksToDelete = new List<Brick>();
		// Bricks are collected first and removed afterwards, because RemoveBrick and
		// _RemoveBrickFromPhysics change _bricks, which this foreach walks.
		List<Brick> _bricksToRemovePhysics = new List<Brick>();
		
		float camHeight = Singleton<VarManager>.Instance.GetVar<float>("CameraHeight");
		foreach (Brick brick in this._bricks)
		{
			// Order of checks: falling below REMOVAL_Y wins, then falling off screen; only frozen
			// bricks are considered for physics removal.
			if (brick.transform.position.y < REMOVAL_Y)
			{
				_bricksToDelete.Add(brick);
			}
			else if (brick.fallenOutOfScreen)
			{
				_bricksToDelete.Add(brick);
			}
			else if (brick.frozen)
			{
				if (brick.transform.position.y < camHeight - REMOVE_FROM_PHYSICS_DIST)
				{
					_bricksToRemovePhysics.Add(brick);
				}
			}
		}
		
		foreach (Brick brick in _bricksToDelete)
		{
			// Unity delays Destroy to the end of the frame, so the brick's position can still be
			// read below for the drop effect.
			this.RemoveBrick(brick);
			
			// Event bricks are removed silently: no BRICK_DROPPED event and no lost-life cross.
			if (brick.isEventBrick) 
			{
				continue;
			}
			
			if (brick.fallenOutOfScreen)
			{
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_DROPPED, brick));

				if (Singleton<VarManager>.Instance.GetVar<int>("Health") >= 0)
				{
					this._ShowLifeLostCross(brick);
				}
			}
		}
		
		foreach (Brick brick in _bricksToRemovePhysics)
		{
			this._RemoveBrickFromPhysics(brick);
		}
		
		// A label is added once per brick, since hasLabel stays set, and only while the falling
		// brick is above CameraHeight.
		foreach (Brick brick in this._bricks)
		{
			if (brick.IsFalling() && !brick.hasLabel)
			{
				// Danger labels for free falling bricks are handled here.
				
				if (brick.transform.position.y > Singleton<VarManager>.Instance.GetVar<float>("CameraHeight"))
				{
					GameObject label = Singleton<ResourceManager>.Instance.InstantiateByName("DANGER_LABEL", new Vector3(0,25,0), null);
					label.transform.parent = GameObject.Find ("GUIDangerLabels").transform;
					label.GetComponent<DangerLabelBehaviour>().brick = brick;
					label.GetComponent<DangerLabelBehaviour>().brickManager = this;
					
					brick.hasLabel = true;
				}
			}
		}
		
	}
	
	private void _UpdateHeight()
	{
		// The VarManager var is written only when the value has changed.
		this._height = this.CalculateHeight();
		
		if (this._height != Singleton<VarManager>.Instance.GetVar<float>("Height"))
		{
			Singleton<VarManager>.Instance.SetVar<float>("Height", _height);
		}
	}
	
	private void _HandleGameStart(BaseEvent evt)
	{
		// The forbidden list is built first, so the next-brick pick that follows already excludes
		// this level's forbidden types.
		this._ForbidBrickForCurrentTowerLevel();
		
		this.PickNextBrick();
		this.ResumeSpawn();
		// The statistics' per-round reset has just set Height to 0; the tower is measured again so
		// that Height holds its height from the start (a task's limit line is checked against it).
		this._UpdateHeight();
	}
	
	/// <summary>
	/// Destroys every tracked GameObject before clearing the lists; _frozenBricks entries are also
	/// in _bricks or _disabledBricks unless already removed.
	/// </summary>
	public void Reset()
	{
		foreach (Brick brick in this._bricks)
		{
			Destroy(brick.gameObject);
		}
		
		foreach (GameObject brick in this._disabledBricks)
		{
			Destroy(brick);
		}
		
		// reset for CalculateHeight
		this._height = 0;
		
		// Dropping the pool makes the next pick rebuild it with every index.
		this._availableBrickNrs = null;
		this._switchingBrick = false;
		
		this._currentBrick = null;
		this._roof = null;
		this._labelCount = 0;
		
		this._bricks.Clear();
		this._disabledBricks.Clear();
		this._activeBricks.Clear();
		this._frozenBricks.Clear();
		
		this.ClearForbiddenBrickNumbers();
		
		this._brickCountOfLastTowerLevel = 0;
		this._recordedBrickCount = 0;
		
		this._isFreezingTowerLevel = false;
		this._freezingBrick = null;

		// Spawning resumes at once, though Update still spawns only while the game state allows
		// it.
		this._spawnPaused = false;
		
		Singleton<EventManager>.Instance.DispatchEvent(new ParticleEvent(ParticleEvent.SNOW_STOP));
	}

	public void PauseSpawn()
	{
		this._spawnPaused = true;
	}
	
	public void ResumeSpawn()
	{
		this._spawnPaused = false;
	}
	
	/// <summary>
	/// The brick previewed in NextBrick is spawned, and a new NextBrick is picked right after so
	/// the preview shows the one after it.
	/// </summary>
	public void CreateNewBrick()
	{
		// if we're still moving a tower level block down, don't create a new one
		if (this._isFreezingTowerLevel)
		{
			return;
		}
		
		this._currentBrick = this.SpawnBrick(Singleton<VarManager>.Instance.GetVar<int>("NextBrick"));
		Brick brick = this._currentBrick.GetComponent<Brick>();
		
		this.PickNextBrick();
		
		brick.SetUnderControl();
		
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_SPAWNED, this._currentBrick));
	}
	
	public Brick SpawnBrick(int brickNr, bool isEventBrickIn=false)
	{
		
		// The height counts unplaced bricks but never the controlled one; it is raised to
		// minTowerHeight and then offset. Example: height 8, minimum 5, offset 6 gives a spawn y
		// of 13.5.
		float height = this.CalculateHeight(true);
		
		if (height < Singleton<SettingsManager>.Instance.minTowerHeight)
		{
			height = Singleton<SettingsManager>.Instance.minTowerHeight;
		}
		
		height+= Singleton<SettingsManager>.Instance.brickSpawnOffset-0.5f;
		
		Brick brick = this.CreateBrick(brickNr, new Vector3(0,height,5), isEventBrickIn);
		
		if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY"))
		{
			Singleton<ResourceManager>.Instance.InstantiateByName("POOF", brick.transform.position);
		}
		
		// L1 and L2 bricks are turned 180 degrees about z.
		this._RotateBrickForType(brick, BrickType.L1, 180);
		this._RotateBrickForType(brick, BrickType.L2, 180);
		
		return brick;
		
	}

	private void _RotateBrickForType(Brick brick, BrickType type, float angel)
	{
		if (brick != null && brick.type == type)
		{
			brick.gameObject.transform.Rotate(0,0,angel);
		}
	}
	
	
	
	/// <summary>
	/// brickNr must be a valid index into objectPrefabs; the brick is parented under GameWorld and
	/// added to both _bricks and _activeBricks.
	/// </summary>
	public Brick CreateBrick(int brickNr, Vector3 pos, bool isEventBrickIn=false)
	{
		GameObject prefab = this.objectPrefabs[brickNr];
		
		GameObject box = Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		
		box.transform.parent = this._parent.transform;
		
		Brick brick = box.GetComponent<Brick>();
		brick.isEventBrick = isEventBrickIn;
		
		
		this._bricks.Add (brick);
		this._activeBricks.Add (brick);
		
		return brick;
	}
	
	public void AddPlatform (Platform platform)
	{
		this._platforms.Add (platform);
	}
	
	public void RemovePlatform(Platform platform)
	{
		this._platforms.Remove (platform);
	}
	
	/// <summary>
	/// The controlled brick vanishes with a poof, then FreezeBricks(0) freezes every loose brick
	/// and schedules _ContinueBrickWork after 0.5 s.
	/// </summary>
	public void PrepareRoofSpawn ()
	{
		if (this._currentBrick != null)
		{
			Singleton<ResourceManager>.Instance.InstantiateByName("POOF", this._currentBrick.transform.position);
			this.RemoveBrick(this._currentBrick);
		}
		
		this.FreezeBricks(0);
	}
	
	/// <summary>
	/// Uses the same spawn height rule as SpawnBrick; the roof prefab name is the SelectedHouse var
	/// plus "_ROOF", and the roof becomes both the controlled brick and _roof.
	/// </summary>
	public void SpawnRoof()
	{
		float height = this.CalculateHeight(true);
		
		if (height < Singleton<SettingsManager>.Instance.minTowerHeight)
		{
			height = Singleton<SettingsManager>.Instance.minTowerHeight;
		}
		
		height+= Singleton<SettingsManager>.Instance.brickSpawnOffset-0.5f;
		
		GameObject roofBrick = Singleton<ResourceManager>.Instance.InstantiateByName(Singleton<VarManager>.Instance.GetVar<string>("SelectedHouse") + "_ROOF", new Vector3(0, height, 5));
		
		Brick brick = roofBrick.GetComponent<Brick>();
		this._bricks.Add(brick);
		this._activeBricks.Add (brick);
		
		Singleton<ResourceManager>.Instance.InstantiateByName("POOF", roofBrick.transform.position);
		
		this._currentBrick = brick;
		this._roof = this._currentBrick;
		
		brick.SetUnderControl();
		
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_SPAWNED));
	}
	
	/// <summary>
	/// After the roof is removed a regular brick spawns at once, unless a checkpoint freeze is
	/// running.
	/// </summary>
	public void RemoveRoof()
	{
		if (this._roof != null)
		{
			this.RemoveBrick (this._roof);
			this._roof = null;
			
			this.CreateNewBrick();
		}
	}
	
	public void PickNextBrick()
	{
		Singleton<VarManager>.Instance.SetVar<int>("NextBrick", this._GetRandomBrickNr());
		
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.NEXT_BRICK_PICKED));
	}
	
	/// <summary>
	/// Removes the brick only from _bricks and _activeBricks, not from _frozenBricks or
	/// _disabledBricks.
	/// </summary>
	public void RemoveBrick(Brick brick)
	{
		this._bricks.Remove(brick);
		this._activeBricks.Remove (brick);
		
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_REMOVED, brick));
		
		Destroy (brick.gameObject);
	}
	
	/// <summary>
	/// The field is not set to null here; once Unity destroys the object it compares equal to null,
	/// which the null checks in Update rely on.
	/// </summary>
	private void _DeleteCurrentBrick ()
	{
		if (this._currentBrick != null && this._currentBrick != this._roof)
		{
			this.RemoveBrick (this._currentBrick);
			
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_DISCARDED));
			
			if (Singleton<VarManager>.Instance.GetVar<int>("Health") >= 0)
			{
				this._ShowLifeLostCross(this._currentBrick);
			}
		}
	}

	/// <summary>
	/// Swaps out the controlled brick; _switchingBrick holds off the replacement for one second,
	/// until _SwitchDone.
	/// </summary>
	public void NextBrick()
	{
		if (this._currentBrick != null && this._currentBrick != this._roof)
		{
			this._switchingBrick = true;
			
			Singleton<ResourceManager>.Instance.InstantiateByName("POOF", this._currentBrick.transform.position);
			
			this._DeleteCurrentBrick ();
			Invoke ("_SwitchDone", 1);
		}
	}
	
	private void _SwitchDone()
	{
		this._switchingBrick = false;
	}
	
	/// <summary>
	/// The GameObject stays visible in _disabledBricks, while its Brick component, rigidbody and
	/// colliders are destroyed, so it drops out of all brick-list logic.
	/// </summary>
	private void _RemoveBrickFromPhysics (Brick brick)
	{
		this._bricks.Remove (brick);
		
		GameObject obj = brick.gameObject;
		this._disabledBricks.Add (obj);
		Collider[] colliders = obj.GetComponentsInChildren<Collider>();
		
		BrickCollider controller = this.gameObject.GetComponent<BrickCollider>();
		
		// delete brick
		Destroy(brick);
		
		// delete rigidbody
		Destroy(obj.rigidbody);
		
		// delete brick collider
		if (controller != null)
		{
			Destroy(controller);
		}
		
		// delete colliders
		foreach (Collider coll in colliders)
		{
			Destroy (coll);
		}
		
	}
	
	/// <summary>
	/// A positive heightDiff marks a checkpoint. The controlled brick stops descending and floats,
	/// and unfrozen bricks other than the roof and the controlled brick freeze one by one. Example:
	/// heightDiff 6 at 3 per second gives 2 s; with 4 bricks they freeze at 0, 0.5, 1 and 1.5 s,
	/// and _FreezeBricksEnd runs at 2.2 s.
	/// </summary>
	public void FreezeBricks(float heightDiff)
	{
		// if we have a tower level block here, use special action ...
		this._isFreezingTowerLevel = (heightDiff > 0);
		
		if (heightDiff > 0)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_BEGIN_FREEZING, heightDiff));
		}
		
		if (this._currentBrick != null)
		{
			this._currentBrick.setMoveDown(false);
			this._currentBrick.floating = true;
		}
		
		ArrayList bricksToFreeze = new ArrayList();
		foreach (Brick brick in this._bricks)
		{
			if (brick == this._roof)
			{
				continue;
			}
			
			if (brick == this._currentBrick)
			{
				continue;
			}
			
			if (!brick.frozen)
			{
				bricksToFreeze.Add(brick);
			}
		}
		
		float delay = heightDiff / Singleton<SettingsManager>.Instance.checkpointSpeedPerSecond;
		
		if (heightDiff == 0) 
		{
			// Continue brick works after 0.5s
			Invoke ("_ContinueBrickWork", 0.5f);
		}
		else {
			// if there's a tower level going on, use the longer time and freeze after that time ...
			Invoke ("_FreezeBricksEnd", delay + 0.2f);
		}
		
		float timeBetweenFreezes = delay / bricksToFreeze.Count;
		
		float freezeDelay = 0;
		foreach (Brick brick in bricksToFreeze)
		{
			brick.freezeWithDelay(freezeDelay);
			// Coin effects are flagged only for checkpoint freezes, not for the heightDiff 0
			// freeze before the roof.
			brick.needAddCoinEffect = heightDiff > 0;
			
			freezeDelay += timeBetweenFreezes;
			
			this._frozenBricks.Add(brick.gameObject);
			brick.transform.parent = floor.transform;
		}
	}

	/// <summary>
	/// Starts the end of the chain: one second later _DispatchCheckpointMsgMoveOut releases the
	/// controlled brick through _ContinueBrickWork.
	/// </summary>
	private void _FreezeBricksEnd ()
	{
		// tower level blocks are not freezing instantly, but gradually
		// dispatch an event to propagate to achievements
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_SOLIDIFIED, this._isFreezingTowerLevel));

		// the message will drift to top and fade, let's also set a delay for drifting
		Invoke("_DispatchCheckpointMsgMoveOut", 1f);
	}

	private void _DispatchCheckpointMsgMoveOut () {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_MSG_MOVE_OUT));
		
		this._ContinueBrickWork();
	}

	private void _HandleCheckpointEnd (BaseEvent evt)
	{
		this._isFreezingTowerLevel = false;
	}
	
	/// <summary>
	/// Undoes FreezeBricks' hold on the controlled brick so it descends again.
	/// </summary>
	private void _ContinueBrickWork()
	{
		this._freezingBrick = null;
		
		if (this._currentBrick != null)
		{
			this._currentBrick.setMoveDown(true);
			this._currentBrick.floating = false;
		}
	}

	public List<GameObject> frozenBricks {
		// Returns a copy, so callers cannot change the internal list.
		get { return new List<GameObject>(this._frozenBricks); }
	}
	
	public List<Brick> bricks {
		// The setter ignores its value.
		get { return new List<Brick>(this._bricks); }
		set {}
	}

	public Brick currentBrick {
		get { return this._currentBrick; }
		set { this._currentBrick = value; }
	}
	
	private void _HandleBrickPlaced (BaseEvent evt)
	{
		// The bricks standing in the tower, and the tiny, large and golden ones among them, which
		// missions count.
		List<Brick> placed = this._bricks.FindAll(brick => brick.placed);
		Singleton<VarManager>.Instance.SetVar<int>("BricksInTower", placed.Count);
		Singleton<VarManager>.Instance.SetVar<int>("TinyBricksInTower", placed.FindAll(brick => brick.tiny).Count);
		Singleton<VarManager>.Instance.SetVar<int>("LargeBricksInTower", placed.FindAll(brick => brick.large).Count);
		Singleton<VarManager>.Instance.SetVar<int>("GoldenBricksInTower", placed.FindAll(brick => brick.state == "GOLDEN").Count);
		// The roof counts as placed when it is the controlled brick at the time of this event;
		// ROOF_PLACED is also handled here, by _HandleRoofPlaced.
		if (this._roof != null && this._currentBrick == this._roof)
		{
			this._UpdateHeight();
			
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, this._roof));
		}
	}
	
	private void _HandleRoofPlaced (BaseEvent evt)
	{
		this._PlaceRoofInWorld();
	}
	
	private void _HandlePhysicsPausedChanged (BaseEvent evt)
	{
		// The event data must be a VarData<bool>; the controlled brick keeps its own physics
		// setting, and the other rigidbodies are woken so they respond to the change.
		VarData<bool> pausedData = (VarData<bool>)evt.data;
		foreach (Brick brick in this._bricks)
		{
			if (brick == this._currentBrick)
			{
				continue;
			}
			
			brick.physicsPaused = pausedData.val;
			brick.rigidbody.WakeUp();
		}
	}
	
	private void _PlaceRoofInWorld ()
	{
		if (this._roof != null)
		{
			this._roof.PlaceInWorld (false);
			
			Singleton<ScoreManager>.Instance.AddScoreForBrick(roof, true);
		}
	}
	
	/// <summary>
	/// Every tracked brick is frozen, the controlled brick other than the roof is destroyed, and
	/// spawning pauses until ResumeSpawn or Reset.
	/// </summary>
	private void _HandleGameEnd (BaseEvent evt)
	{
		foreach (Brick brick in this._bricks)
		{
			if (brick != null)
			{
				brick.Freeze (false, true);
			}
		}
		
		if (this._currentBrick != null && this._currentBrick != this._roof)
		{
			this._bricks.Remove(this._currentBrick);
			this._activeBricks.Remove (this._currentBrick);
			Destroy (this._currentBrick.gameObject);
		}
		
		this.PauseSpawn();
	}
	
	public void UpdateCurBrickSpeed() {
		this._ChangeBrickSpeed ();
	}
	
	/** Update falling speed of brick by current tower level and state.
	 */
	private void _ChangeBrickSpeed () {
		// The value read here is overwritten below, so the result depends only on settings, tower
		// level and stage.
		float brickDropSpeed = Singleton<VarManager>.Instance.GetVar<float>("BrickDropSpeed");

		float paramA = Singleton<SettingsManager> .Instance.dropDownSpeedParameterA;
		float paramB = Singleton<SettingsManager> .Instance.dropDownSpeedParameterB;
		float paramC = Singleton<SettingsManager> .Instance.dropDownSpeedParameterC;

		float towerLevel = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") + 1;
		// Example: A 0.5, B 1.1, C 1 and TowerLevel 1 give L 2 and 0.5 × 1.21 × 2 + 1 = 2.21,
		// before the cap and the stage minimums.
		brickDropSpeed = paramA * Mathf.Pow(paramB, towerLevel) * towerLevel + paramC;

		if (brickDropSpeed > Singleton<SettingsManager>.Instance.increasedDropSpeedMax) {
			brickDropSpeed = Singleton<SettingsManager>.Instance.increasedDropSpeedMax;
		}

		if (Singleton<RewardStage>.Instance.rewarding) {
			brickDropSpeed = Mathf.Max(Singleton<SettingsManager>.Instance.rewardingBrickSpeed, brickDropSpeed);
		}
		
		if (Singleton<RewardStage>.Instance.terminating) {
			brickDropSpeed = Mathf.Max(Singleton<SettingsManager>.Instance.terminatingBrickSpeed, brickDropSpeed);	
		}


		Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", brickDropSpeed);
	}
	
	/// <summary>
	/// All four reward and termination enter and exit events go through here, so the speed follows
	/// the current stage flags.
	/// </summary>
	private void _HandleStage (BaseEvent evt)
	{
		this._ChangeBrickSpeed();
	}
	
	private void _HandleCheckpointReached (BaseEvent evt)
	{   
		if (this._currentBrick != null)
		{
			this._currentBrick.MoveUp();
		}
		
		// Counts bricks spawned and not removed since the previous checkpoint; this value feeds
		// the score call below.
		this._brickCountOfLastTowerLevel = this._activeBricks.Count - this._recordedBrickCount;
		this._recordedBrickCount = this._activeBricks.Count;
		
		this._ChangeBrickSpeed();
		
		// The new forbidden list applies from the next pick; the NextBrick already chosen stays.
		this._ForbidBrickForCurrentTowerLevel();
		
		Singleton<ScoreManager>.Instance.AddScoreForTowerLevelAchieved(this._brickCountOfLastTowerLevel);
	}
	
	private int _GetRandomBrickNr()
	{
		this._UpdateAvailableBricks();
		
		// Random.Range with ints excludes its upper bound. Example: five prefabs with 2 forbidden
		// give a pool of [0,1,3,4]; drawing 3 leaves [0,1,4].
		int index = UnityEngine.Random.Range(0, this._availableBrickNrs.Count);
		int num = (int)this._availableBrickNrs[index];
		this._availableBrickNrs.Remove(num);
		
		return num;
	}
	
	/// <summary>
	/// Forbidden numbers are removed on every call, so a type forbidden mid-pool also leaves the
	/// remaining pool. If that empties the pool, one recursive call rebuilds it with every index
	/// and keeps forbidden types.
	/// </summary>
	private void _UpdateAvailableBricks(bool ignoreForbidden = false)
	{
		if (this._availableBrickNrs == null || _availableBrickNrs.Count == 0)
		{
			this._availableBrickNrs = new ArrayList();
			
			for (int i = 0; i < this.objectPrefabs.Length; i ++)
			{
				this._availableBrickNrs.Add(i);
			}
		}
		
		if (!ignoreForbidden && this._forbiddenBrickNumbers.Count > 0)
		{
			foreach (int forbiddenBrickNr in this._forbiddenBrickNumbers)
			{
				if (this._availableBrickNrs.Contains(forbiddenBrickNr))
				{
					this._availableBrickNrs.Remove(forbiddenBrickNr);
				}
			}
		}	
		
		// in the unlikely case that all brick types are forbidden ...
		if (this._availableBrickNrs.Count == 0 && !ignoreForbidden)
		{
			// ... we redo the initialization but ignore forbidden types
			this._UpdateAvailableBricks(true);
		}
	}
	
	/// <summary>
	/// Checks only the forbidden list, not whether the number is left in the current pool.
	/// </summary>
	public bool IsBrickNrAvailable (int brickNr)
	{
		return !this._forbiddenBrickNumbers.Contains(brickNr);
	}
	
	/// <summary>
	/// Takes the highest real height among the floor, platforms and bricks. Event bricks and the
	/// controlled brick are always skipped, and bricks neither placed nor frozen are skipped unless
	/// useUnplacedBricks is set.
	/// </summary>
	public float CalculateHeight(bool useUnplacedBricks = false)
	{
		float height = 0;
		
		if (this.floor != null)
		{
			Floor f = this.floor.GetComponent<Floor>();
			height = f.GetRealHeight();
		}
		
		foreach (Platform p in this._platforms)
		{
			height = Math.Max(height, p.GetRealHeight());
		}
		
		foreach (Brick brick in this._bricks)
		{
			if (brick.isEventBrick) 
			{
				continue;
			}
			
			if (!brick.placed && !brick.frozen && !useUnplacedBricks)
			{
				continue;
			}
			
			if (brick == this._currentBrick)
			{
				continue;
			}
			
			float h = brick.GetRealHeight();
			
			if (h > height)
			{
				height = h;
			}
		}
		
		return height;
	}
	
	public class Range {
		public float from;
		public float to;

		public Range(float from, float to) {
			this.from = from;
			this.to = to;		
		}

		public bool InRange(float val) {
			// Excludes from and includes to. Example: Range(1,3) rejects 1 and accepts 3.
			return val > from && (val < to || val.Equals(to));
		}
	}
	
	/// <summary>
	/// Finds the horizontal span of supports near the brick's bottom. The left bound takes
	/// everything whose top exceeds bottom.yMin minus heigthDiffForExWidth; the right bound takes
	/// everything whose top exceeds bottom.height minus the same. Example: yMin 4, height 4.5 and
	/// diff 0.5 give thresholds 3.5 and 4.0.
	/// </summary>
	public Range GetWidthExRangeForBrick (Brick targetBrick)
	{
		float minLeft = float.MaxValue;
		float maxRight = float.MinValue;
		
		Rect bottom = targetBrick.GetLeftAndRigthBottom();
		
		float brickBottomY = bottom.yMin;
		float brickHeight = bottom.height;
		
		Range brickBottomRange = new Range(brickBottomY - Singleton<SettingsManager>.Instance.heigthDiffForExWidth, brickBottomY);
		Range brickHeightRange = new Range(brickHeight - Singleton<SettingsManager>.Instance.heigthDiffForExWidth, brickHeight);
		
		if (this.floor != null)
		{
			Floor f = this.floor.GetComponent<Floor>();
			// Because 5th level floor will be broken to three parts, we should use range calculated from three parts.
			BrickManager.Range floorWidthRange = Singleton<WorldManager>.Instance.currentFloorWidthRange;
			
			if (floorWidthRange != null )
			{
				if (f.realHeight > brickBottomRange.from)
				{
					minLeft = floorWidthRange.from;
				}
				
				if (f.realHeight > brickHeightRange.from)
				{
					maxRight = floorWidthRange.to;	
				}
			}
		}
		
		foreach (Platform p in this._platforms)
		{
			float h = p.GetRealHeight();
			
			if (h > brickBottomRange.from)
			{
				// The width range is recalculated before realLeft and realRight are read.
				p.CalculateWidthRange();
				minLeft = Math.Min (p.realLeft, minLeft);
			}

			if (h > brickHeightRange.from)
			{
				p.CalculateWidthRange ();
				maxRight = Math.Max (p.realRight, maxRight);
			}
		}
		
		foreach (Brick brick in this._bricks)
		{
			if (brick.isEventBrick) 
			{
				continue;
			}
			
			if (!brick.placed && !brick.frozen)
			{
				continue;
			}
			
			if (brick == targetBrick)
			{
				continue;
			}
			
			// Skipped when its top is not above either threshold, so none of its colliders can
			// count.
			if (brick.GetRealHeight() <= brickBottomRange.from && brick.GetRealHeight() <= brickHeightRange.from) 
			{
				continue;
			}
			
			Collider[] colliders = brick.collisionController.colliders;

			for (int j = 0; j < colliders.Length; j ++)
			{
				Collider collider = colliders[j];
				
				float colliderMaxY = collider.bounds.max.y;
				
				if (colliderMaxY > brickBottomRange.from)
				{
					minLeft = Math.Min (collider.bounds.min.x, minLeft);
				}

				if (colliderMaxY > brickHeightRange.from)
				{
					maxRight = Math.Max (collider.bounds.max.x, maxRight);
				}
			}
		}
		
		// When nothing qualified, the brick's own left or right edge is used, so the range falls
		// back to the brick's width.
		if (minLeft.Equals(float.MaxValue)) {
			Debug.Log("[error] GetWidthExRangeForBrick : minLeft not setted");
			minLeft = targetBrick.GetRealLeft();
		}

		if (maxRight.Equals(float.MinValue)) {
			Debug.Log("[error] GetWidthExRangeForBrick : maxRight not setted");
			maxRight = targetBrick.GetRealRight();
		}

		return new Range(minLeft, maxRight);
	}
	
	/// <summary>
	/// Orders GameObjects by world y, ascending; any other object type fails the cast.
	/// </summary>
	class sortBricksByHeightHelper : IComparer
	{
		int IComparer.Compare(object a, object b)
		{
			GameObject _a = (GameObject)a;
			GameObject _b = (GameObject)b;
			if (_a.transform.position.y > _b.transform.position.y) return 1;
			if (_a.transform.position.y < _b.transform.position.y) return -1;
			else return 0;
		}
	}
 
	public static IComparer sortBricksByHeight()
	{
		return new sortBricksByHeightHelper ();
	}
	
	[HideInInspector]
	public int labelCount
	{
		get { return this._labelCount; }
		set { this._labelCount = value; }
	}
	
	public void AddForbiddenBrickNumber (int brickNr)
	{
		// Ignores duplicates, so one RemoveForbiddenBrickNumber call always clears a number.
		if (!this._forbiddenBrickNumbers.Contains(brickNr))
		{
			this._forbiddenBrickNumbers.Add(brickNr);
		}
	}
	
	public void RemoveForbiddenBrickNumber (int brickNr)
	{
		if (this._forbiddenBrickNumbers.Contains(brickNr))
		{
			this._forbiddenBrickNumbers.Remove(brickNr);
		}
	}
	
	public void ClearForbiddenBrickNumbers()
	{
		this._forbiddenBrickNumbers = new ArrayList();
	}
	
	/// <summary>
	/// Used for both dropped and discarded bricks: the cross plays 3 units above the brick at z 5
	/// and destroys itself when its animation ends, and coinPerDroppedBrick coins are shown and
	/// added to CoinsEarned.
	/// </summary>
	private void _ShowLifeLostCross (Brick brick)
	{
		GameObject lifeLostCrossGO = Singleton<ResourceManager>.Instance.InstantiateByName("BrickDropEffect", new Vector3(brick.transform.position.x, brick.transform.position.y + 3, 5));
		lifeLostCrossGO.transform.localScale = new Vector3(2, 2, 1);
		tk2dSpriteAnimator anim = lifeLostCrossGO.GetComponent<tk2dSpriteAnimator>();
		anim.Play ();
		
		anim.AnimationCompleted = this._HandleCastAnimationCompleted;
		
		this.AddCoinsEffect(Singleton<SettingsManager>.Instance.coinPerDroppedBrick, new Vector3(brick.transform.position.x, brick.transform.position.y + 3, 5));
		Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarned", Singleton<SettingsManager>.Instance.coinPerDroppedBrick);
	}
	
	private void _HandleCastAnimationCompleted (tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		// The handler is detached before its object is destroyed.
		caller.AnimationCompleted = null;
		Destroy (caller.gameObject);
	}
	
	private void _BloomComplete (tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clipId)
	{
		// Moves the animated object to y -100 instead of destroying it.
		anim.transform.position = new Vector3 (0, -100, 0);
	}

	/// <summary>
	/// Coins appear one after another. Example: 3 coins with delay step d appear at 0.3, 0.3+d and
	/// 0.3+2d seconds; larger amounts use a shorter step.
	/// </summary>
	public void AddCoinsEffect(int coinObjectsAmount, Vector3 pos)
	{
		float delay = 0.3f;
		float offset = Coin.DEFAULT_APPEARANCE_DELAY;
		
		if(coinObjectsAmount >= Coin.MAJOR_SPEEDUP_THRESHOLD)
			offset = Coin.MAJOR_SPEEDUP_APPEARANCE_DELAY;
		else if(coinObjectsAmount >= Coin.MINOR_SPEEDUP_THRESHOLD)
			offset = Coin.MINOR_SPEEDUP_APPEARANCE_DELAY;
		
		for(int i = 0; i < coinObjectsAmount; i++)
		{
			StartCoroutine(_AddCoinEffect(delay, pos));
			delay += offset;
		}	
	}
	
	
	private IEnumerator _AddCoinEffect(float delay, Vector3 pos)
	{
		yield return new WaitForSeconds(delay);
		
		// pos is a struct copy, so these shifts affect only this coin: it moves 2 toward negative
		// z and jitters up to 0.5 sideways.
		pos.z -= 2;
		pos.x += UnityEngine.Random.Range(-0.5f, 0.5f);
			
		GameObject coin = Singleton<ResourceManager>.Instance.InstantiateByName("COIN", pos);
		
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.5f);
		ht.Add("y", 2);
		ht.Add("oncomplete", "removeCoin");
		ht.Add("oncompletetarget", coin);
		
		// Raises the coin by 2 over 0.5 s, then calls removeCoin on it.
		iTween.MoveAdd(coin, ht);
	}
	
	public bool CanFallingBrickFreeze(Brick fallingBrick) 
	{
		// True only during a checkpoint freeze with a freezing brick set, when the falling brick's
		// bottom is below that brick's top.
		if (this._isFreezingTowerLevel && this._freezingBrick != null && fallingBrick.IsFalling())
		{
			Brick freezingBrick = this._freezingBrick.GetComponent<Brick>();
			
			if(freezingBrick != null && fallingBrick.GetRealBottom() < freezingBrick.GetRealHeight()) 
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void _ForbidBrickForCurrentTowerLevel()
	{
		// clear forbbiden bricks
		this._forbiddenBrickNumbers.Clear();
		
		// set forbbiden bricks
		int towerLevel = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") + 1; // calculated from 0 based integer, i.e.  1 + 0 = the first level
		const string brickTypeVarPrefix = "forbbidenBrickTypes";
		// Example: TowerLevel 2 reads the SettingsManager field "forbbidenBrickTypes3"; if no such
		// public field exists, the list stays empty.
		string brickTypeVarName = brickTypeVarPrefix + towerLevel;
		
		SettingsManager manager = Singleton<SettingsManager>.Instance;
		
		if (manager.GetType().GetField (brickTypeVarName) == null) {
			return;
		}
				
		string brickTypes = manager.GetType().GetField(brickTypeVarName).GetValue (Singleton<SettingsManager>.Instance) as string;
		
		// Entries are separated by ';'; only non-negative integers count, so "1;4;;x" forbids 1
		// and 4.
		string[] arrBrickTypes = brickTypes.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
		
		int length = arrBrickTypes.GetLength(0); 
		for(int i = 0 ; i < length ; i ++){
			
			int brickType = -1;
			if (Int32.TryParse (arrBrickTypes[i], out brickType) && brickType >= 0) {
				this.AddForbiddenBrickNumber (brickType);
			}
		}
		
	}
}
