/*
 * Tracks a reward-stage energy meter stored in the shared variable ENERGY_FOR_REWARD_STAGE, fills
 * it from gameplay events and the public AddEnergy calls, and runs the stage that spends it.
 * Energy is capped at the level-3 threshold, and each display refresh recomputes the stage level
 * from it. Entering the stage, normally or through the termination path, converts the falling
 * brick and later spawned bricks. An iTween value tween then drains the meter at a level-dependent
 * rate, drives the bar each frame and calls _EndRewardStage when it reaches its target. Pause
 * stops that tween, and Resume or checkpoint end restarts it or ends the stage.
 */
using System.Collections;
using UnityEngine;

public class RewardStage : Singleton<RewardStage>
{
    /// <summary>
    /// Set when a termination stage should keep the player alive (brick limit or checkpoint with
    /// upgradable health). It blocks a new termination start and suppresses the end-game dialog. It
    /// is cleared on game start, on EXTRA_LIFE and after a termination exit.
    /// </summary>
    private bool _addLife;
    private bool _inStage;

    private bool _raiseEnergy;

    private bool _terminating;              // 是否使用了终止水晶
    /// <summary>
    /// Limits the first-time bonus in StartRewardStageForTermination to once per game; only
    /// _HandleGameStart clears it.
    /// </summary>
    private bool _hasBeenInTerminationState;
    /// <summary>
    /// While false, spawned bricks go through stage conversion. _StartRewardStage clears it, and
    /// _HandleBrickSpawned sets it back on the first spawn after the stage ends, so that brick is
    /// still converted.
    /// </summary>
    private bool _noGoldenBrick = true;

    /// <summary>
    /// Settings brick type for the level at stage entry, or -1 with no level. The GOLDEN level
    /// given to bricks is this value minus one.
    /// </summary>
    private int _rewardStageBrickType;
    private STAGE_LEVEL _currentLv;
    private GameObject _energyProgressBar;

    /// <summary>
    /// Last brick converted for the stage; only its placement pays coins and stabilizes it in
    /// _HandleBrickPlaced.
    /// </summary>
    private Brick _currentBrickInStage;
    private GameObject _energyFire;
    private GameObject _energyUpgrade;

    private GameObject _redEnergy;
    private UISprite _liquidSprite;
    private DriftingMessagePanel _messagePanel;

    public int rewardStageBrickType { get { return _rewardStageBrickType; } }

    public bool terminating
    {
        get
        {
            return _terminating;
        }
        set
        {
            _terminating = value;
        }
    }
    /// <summary>
    /// True only for a normal stage, false during a termination stage.
    /// </summary>
    public bool rewarding {
        get {
            return inStage && !terminating;
        }
    }
    public bool inStage
    {
        get
        {
            return _inStage;
        }
    }

    public bool raiseEnergy
    {
        get
        {
            return _raiseEnergy;
        }
    }

    /// <summary>
    /// Mirrors the guard in EnterRewardStage.
    /// </summary>
    public bool canEnterStage
    {
        get
        {
            return !_inStage && _currentLv > STAGE_LEVEL.NONE;
        }
    }

    public STAGE_LEVEL stageLevel
    {
        get
        {
            return _currentLv;
        }
    }

    void Start ()
    {
        gameObject.AddComponent<RewardAnimator>();
        _redEnergy = GameObject.Find("RedEnergy");
        GameObject energyLiquid = GameObject.Find("EnergyLiquid");
        _liquidSprite = energyLiquid.GetComponent<UISprite>();
        var scenemanager = SceneManager.Instance;
        _energyProgressBar = scenemanager.GetObject("EnergyProgressBar");
        _redEnergy.SetActive(false);

        // energy fire
        _energyFire = ResourceManager.Instance.InstantiateByName("DYING_ENERGY_FIRE");
        _energyFire.transform.SetParent(WBTools.FindChildByName(_energyProgressBar, "EnergyPipe").transform, false);

        // energy upgrade
        _energyUpgrade = ResourceManager.Instance.InstantiateByName("DYING_ENERGY_UPGRADE");
        _energyUpgrade.transform.SetParent(_energyProgressBar.transform, false);

        // _Reset moves and hides _energyFire, _energyUpgrade and _redEnergy, so they must be
        // assigned above it; it also zeroes the meter and refreshes the bar.
        _Reset();
        _addLife = false;

        // Each listener added here has a matching removal in OnDestroy; a new handler needs both.
        EventManager.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
        EventManager.Instance.AddEventListener(GameEvent.EXTRA_LIFE, new DelegateEventHandler(_HandleLifeAdd));
        EventManager.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, new DelegateEventHandler(_HandleCheckpointReached));
        EventManager.Instance.AddEventListener(GameEvent.CHECKPOINT_END, new DelegateEventHandler(_HandleCheckpointEnd));
        EventManager.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickSpawned));
        EventManager.Instance.AddEventListener(GameEvent.BRICK_PLACED, new DelegateEventHandler(_HandleBrickPlaced));
        EventManager.Instance.AddEventListener(GameEvent.BRICK_LIMIT, new DelegateEventHandler(_HandleBrickLimit));
        EventManager.Instance.AddEventListener(GameEvent.REWARD_STAGE_ANIM_END, new DelegateEventHandler(_HandleRewardStageAnimEnd));
    }

    void OnDestroy()
    {
        // Removal is only attempted while the event manager still exists.
        if (EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
            EventManager.Instance.RemoveEventListener(GameEvent.EXTRA_LIFE, new DelegateEventHandler(_HandleLifeAdd));
            EventManager.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, new DelegateEventHandler(_HandleCheckpointReached));
            EventManager.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, new DelegateEventHandler(_HandleCheckpointEnd));
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickSpawned));
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, new DelegateEventHandler(_HandleBrickPlaced));
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_LIMIT, new DelegateEventHandler(_HandleBrickLimit));
            EventManager.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ANIM_END, new DelegateEventHandler(_HandleRewardStageAnimEnd));
        }
    }

	#region 砖块加能量
    /// <summary>
    /// Energy is energyPerBrick × brick multiplier × (energyAddition + energyAdditionInc ×
    /// TowerLevel); e.g. 1 × 2 × (1 + 0.1 × 3) = 2.6. Like every _AddEnergyProgress caller, it has
    /// no effect during the stage or with a full meter.
    /// </summary>
    public void AddEnergyForBrick(Brick brick)
    {
        float energyPerBrick = SettingsManager.Instance.energyPerBrick;
        float energyMultiplier = _EnergyMultiplierForBrick(brick);
        float energyAddtion = SettingsManager.Instance.energyAddition + SettingsManager.Instance.energyAdditionInc * VarManager.Instance.GetVar<int>("TowerLevel");
        _AddEnergyProgress(energyPerBrick * energyMultiplier * energyAddtion);
    }

    /// <summary>
    /// A combo at or above the threshold adds one flat amount, whatever the combo size.
    /// </summary>
    public void AddEnergyForCombo(int combo)
    {
        if (combo >= SettingsManager.Instance.comboThresholdToAddEnergy)
        {
            _AddEnergyProgress(SettingsManager.Instance.energyOfCombo);
        }
    }

    /// <summary>
    /// Scales linearly with the extra width; zero or negative adds nothing.
    /// </summary>
    public void AddEnergyForWidthEx(int widthEx)
    {
        if (widthEx > 0)
        {
            _AddEnergyProgress(SettingsManager.Instance.energyOfWidthEx * widthEx);
        }
    }

    /// <summary>
    /// Speed must be strictly above the threshold.
    /// </summary>
    public void AddEnergyForPoundedBrick(float speedWhenPlaced)
    {
        if (speedWhenPlaced > SettingsManager.Instance.poundSpeedThreshold)
        {
            _AddEnergyProgress(SettingsManager.Instance.energyOfPoundedBrick);
        }
    }

    /// <summary>
    /// Adds distance × multiplier; zero or negative distance is ignored.
    /// </summary>
    public void AddEneryForDragDown(float distance)
    {
        if (distance > 0)
        {
            _AddEnergyProgress(SettingsManager.Instance.dragDownEnergyMultiplier * distance);
        }
    }

    /// <summary>
    /// Unlike _AddEnergyProgress, this rejects zero or negative amounts and can animate. With
    /// needAnimate it sets raiseEnergy and uses the same _ChangeEnergy tween, whose completion runs
    /// _EndRewardStage with the target value.
    /// </summary>
    public void AddEnergy(float energy, bool needAnimate = false)
    {
        if (energy <= 0 || inStage)
        {
            // energy consumer is not allowed add energy by brick
            return;
        }
        if (VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE") >= SettingsManager.Instance.rewardStageEnergyLv3) {
            // the energy bar is full;
            // no need add energy;
            return;
        }
        var newEnergy = VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE") + energy;
        // Clamp example: with Lv3 at 100 and 95 stored, adding 10 gives 105, which is stored as
        // 100.
        float toProgress = newEnergy > SettingsManager.Instance.rewardStageEnergyLv3 ? SettingsManager.Instance.rewardStageEnergyLv3 : newEnergy;
        if (needAnimate)
        {
            _raiseEnergy = true;
            _ChangeEnergy(toProgress);
        } 
        else
        {
            VarManager.Instance.SetVar<float>("ENERGY_FOR_REWARD_STAGE", toProgress);
            _UpdateProgressDisplay(toProgress);
        }
    }
    #endregion

    /// <summary>
    /// The panel is created under GameWorld, 14 units above CameraHeight. The move-in and move-out
    /// callbacks are passed by method name, so renaming those handlers breaks the chain.
    /// </summary>
    private void _ShowRewardStageMessage()
    {
        var gameWorld = GameObject.Find("GameWorld");
        var UIMessagePanel = ResourceManager.Instance.InstantiateByName("REWARD_MESSAGE_PANEL", gameWorld.transform.position, gameWorld);
        float cameraHeight = VarManager.Instance.GetVar<float>("CameraHeight");
        UIMessagePanel.transform.localPosition = new Vector3(-1f, cameraHeight + 14f, 8f);

        _messagePanel = UIMessagePanel.GetComponent<DriftingMessagePanel>();
        _messagePanel.StartMoveIn(this.gameObject, "_HandleLevelMessageMoveInCompleted");
    }

    void _HandleLevelMessageMoveInCompleted()
    {
        if (_messagePanel != null)
        {
            _messagePanel.drifting = true;
            // Drifting is switched on before the move-out; its completion destroys the panel.
            _messagePanel.StartMoveOut(this.gameObject, "_HandleLevelMessageMoveOutCompleted", 1.6f);
        }
    }

    void _HandleLevelMessageMoveOutCompleted()
    {
        if (_messagePanel != null)
        {
            Destroy(_messagePanel.gameObject);
        }
    }

    /// <summary>
    /// Needs a reached level and no active stage. Unlike the termination path, the drain only
    /// starts when REWARD_STAGE_ANIM_END arrives.
    /// </summary>
    public void EnterRewardStage()
    {
        if (inStage || _currentLv <= STAGE_LEVEL.NONE)
        {
            return;
        }
        _ShowRewardStageMessage();
        _StartRewardStage();
    }

    /// <summary>
    /// Stops the drain tween, leaving the meter at its current value.
    /// </summary>
    public void Pause()
    {
        if (_inStage)
        {
            _PauseDecreaseEngerProgress();
        }
    }

    // 重新启动消耗(进入转换过渡阶段)
    public void Resume()
    {
        if (_inStage)
        {
            // Restarts the drain toward 0 from the stored value, with a freshly computed duration.
            // An empty meter ends the stage at once instead of tweening.
            float progress = VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE");
            if (progress > 0f)
            {
                _ChangeEnergy(0);
            }
            else
            {
                _EndRewardStage();
            }
        }
    }

    /// <summary>
    /// GOLDEN bricks pick a multiplier by gem level 0–3. Any other state, missing state data or a
    /// level beyond 3 falls back to the normal multiplier.
    /// </summary>
    private float _EnergyMultiplierForBrick(Brick brick){
        float multiplier = SettingsManager.Instance.normalBrickEnergyMultiplier;
        if (brick.state == "GOLDEN"){
            var state = (GoldenBrickStateData) brick.stateData;
            if (state != null) {
                switch (state.level){
                    case 0 : return SettingsManager.Instance.goldenBrickEnergyMultiplier;
                    case 1 : return SettingsManager.Instance.eneraldEnergyMultiplier;
                    case 2 : return SettingsManager.Instance.saphierEnergyMultiplier;
                    case 3 : return SettingsManager.Instance.rubyEnergyMultiplier;
                }
            }
        }
        return multiplier;
    }

    /// <summary>
    /// Shared path for gameplay sources: ignored in the stage, capped at Lv3, then stored and
    /// displayed without animation. It does not filter non-positive amounts.
    /// </summary>
    private void _AddEnergyProgress(float energyProgress)
    {
        if (_inStage)
        {
            return;
        }
        if (VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE") >= SettingsManager.Instance.rewardStageEnergyLv3) {
            // the energy bar is full;
            // no need add energy;
            return;
        }

        var newEnergy = VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE") + energyProgress;
        float toProgress = newEnergy > SettingsManager.Instance.rewardStageEnergyLv3 ? SettingsManager.Instance.rewardStageEnergyLv3 : newEnergy;
        VarManager.Instance.SetVar<float>("ENERGY_FOR_REWARD_STAGE", toProgress);

        _UpdateProgressDisplay(toProgress);
    }


    /// <summary>
    /// Each check overrides the previous one, so the last threshold met wins. With Lv1 30, Lv2 60
    /// and Lv3 100, progress 70 gives LV2 and 100 gives LV3.
    /// </summary>
    private void _UpdateCurrentLv(float progress) {
        _currentLv = STAGE_LEVEL.NONE;
        if (progress >= SettingsManager.Instance.rewardStageEnergyLv1) {
            _currentLv = STAGE_LEVEL.LV1;
        }
        if (progress >= SettingsManager.Instance.rewardStageEnergyLv2) {
            _currentLv = STAGE_LEVEL.LV2;
        }
        if (progress >= SettingsManager.Instance.rewardStageEnergyLv3) {
            _currentLv = STAGE_LEVEL.LV3;
        }
    }

    /// <summary>
    /// Called by name on every tween frame with the interpolated value, so the level, bar and
    /// stored energy follow the drain. With Lv3 100 and flashBar 0.2, the red bar appears once a
    /// termination drain falls below 20.
    /// </summary>
    void _UpdateProgressDisplayCallback(float progress) {
        _UpdateProgressDisplay(progress);
        // barFraction is the bar fraction from 0 to 1. The red bar only ever turns on here. It is
        // turned off in _Reset and _EndRewardStage.
        var barFraction = progress / SettingsManager.Instance.rewardStageEnergyLv3;
        if (terminating && barFraction < SettingsManager.Instance.flashBar) {
            _redEnergy.SetActive(true);
        }
    }

    /// <summary>
    /// The level is recomputed first because the bar controller receives it. A negative value still
    /// drives the bar but is not stored.
    /// </summary>
    private void _UpdateProgressDisplay(float progress)
    {
        // update currentlv;
        _UpdateCurrentLv(progress);

        // update energy fire
        _UpdateEnergyFireDisplay();

        // update energy bar
        if (_energyProgressBar != null)
        {
            var progressController = _energyProgressBar.GetComponent<EnergyProgressController>();
            if (progressController != null)
            {
                progressController.UpdateProgress(progress / SettingsManager.Instance.rewardStageEnergyLv3, _currentLv);
            }
        }

        if (progress >= 0) {
            VarManager.Instance.SetVar<float>("ENERGY_FOR_REWARD_STAGE", progress);
        }
    }

    /// <summary>
    /// LV2 and LV3 have their own rates; other levels, including NONE, use the Lv1 rate.
    /// Termination scales the rate by its factor. _ChangeEnergy divides by this value, so a zero
    /// rate would make the tween duration infinite.
    /// </summary>
    private float _EnergyDecrementPerSecond()
    {
        float decrement = SettingsManager.Instance.energyDecrementOfLv1;
        switch (_currentLv) {
            case STAGE_LEVEL.LV1 : 
                decrement = SettingsManager.Instance.energyDecrementOfLv1;
                break;
            case STAGE_LEVEL.LV2 : 
                decrement = SettingsManager.Instance.energyDecrementOfLv2;
                break;
            case STAGE_LEVEL.LV3 : 
                decrement = SettingsManager.Instance.energyDecrementOfLv3;
                break;
        }
        float factor = _terminating ? SettingsManager.Instance.energyDecreaseFactorInTerminateSkill : 1f;
        decrement *= factor;
        return decrement;
    }

    /// <summary>
    /// NONE gives -1, which leaves bricks unconverted unless terminating.
    /// </summary>
    private int _RewardStageBrickType()
    {
        switch (_currentLv)
        {
            case STAGE_LEVEL.LV1:
                return SettingsManager.Instance.brickTypeOfLv1;
            case STAGE_LEVEL.LV2:
                return SettingsManager.Instance.brickTypeOfLv2;
            case STAGE_LEVEL.LV3:
                return SettingsManager.Instance.brickTypeOfLv3;
            default:
                return -1;
        }
    }

    // 恢复一些变量
    void _Reset(float toProgress = 0f)
    {
        // Clears stage flags and level and stores toProgress as the new meter. _addLife,
        // _rewardStageBrickType and _noGoldenBrick are left untouched, which lets the last-brick
        // conversion in _HandleBrickSpawned still run.
        _inStage = false;
        _raiseEnergy = false;
        _terminating = false;

        _currentLv = STAGE_LEVEL.NONE;
        VarManager.Instance.SetVar<float>("ENERGY_FOR_REWARD_STAGE", toProgress);
        VarManager.Instance.SetVar<bool>("ENERGY_CONSUME", false);

        // The fire and upgrade markers go to fixed x offsets; _ChangeEnergy moves the fire back to
        // x 0.
        Vector3 position = _energyFire.transform.localPosition;
        position.x = 100;
        _energyFire.transform.localPosition = position;

        position = _energyUpgrade.transform.localPosition;
        position.x = 200;
        _energyUpgrade.transform.localPosition = position;

        _redEnergy.SetActive(false);

        // Stops any running drain before the display is rewritten, so no later tween frame
        // overwrites the reset value.
        _PauseDecreaseEngerProgress();
        _UpdateProgressDisplay(toProgress);
    }

	
	// event system
	
    private void _HandleGameStart(BaseEvent evt)
    {
        // A new game also clears what _Reset leaves, including the once-per-game termination
        // bonus.
        _Reset(0f);
        _addLife = false;
        _rewardStageBrickType = -1;
        _noGoldenBrick = true;
        _hasBeenInTerminationState = false;
    }

    /// <summary>
    /// Same handling as Resume: restart the drain, or end at once on an empty meter.
    /// </summary>
    private void _HandleCheckpointEnd(BaseEvent evt)
    {
        if (_inStage)
        {
            float progress = VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE");
            if (progress > 0f)
            {
                _ChangeEnergy(0);
            }
            else
            {
                _EndRewardStage();
            }
        }
    }

    private void _HandleLifeAdd(BaseEvent evt)
    {
        _addLife = false;
    }

    private void _HandleCheckpointReached(BaseEvent evt)
    {
        // At a checkpoint with full health and upgradable health, health converts into energy;
        // this is ignored while in the stage.
        if (NETools.IsPlayingGame() && VarManager.Instance.GetVar<int>("UpgradableHealth") >= 1
            && VarManager.Instance.GetVar<int>("Health") >= VarManager.Instance.GetVar<int>("MaxHealth"))
        {
            _AddEnergyProgress(SettingsManager.Instance.healthToEnergy);
        }
        
        // During a stage the drain pauses until CHECKPOINT_END, and a termination stage is marked
        // to keep the player alive.
        if (_inStage)
        {
            _PauseDecreaseEngerProgress();
            if (terminating && VarManager.Instance.GetVar<int>("UpgradableHealth") >= 1) {
				_addLife = true;
            }
        }
    }

    void _HandleBrickSpawned(BaseEvent evt) {
        if (!_noGoldenBrick && evt.data != null)
        {
            // evt.data is cast directly, so it must be a Brick.
            var brick = (Brick) evt.data;
            _ChangeBrickStateForRewardStage(brick);
            _currentBrickInStage = brick;
            // The stage is already over, so this brick is the last converted one. Conversion is
            // switched off and REWARD_STAGE_LAST_BRICK is announced.
            if (!_inStage)
            {
                _noGoldenBrick = true;
                _rewardStageBrickType = -1;
                EventManager.Instance.DispatchEvent( new GameEvent(GameEvent.REWARD_STAGE_LAST_BRICK));
            }
        }
    }

    /// <summary>
    /// With a brick type, the brick becomes GOLDEN at level type−1 with an overlay; e.g. type 2
    /// gives level 1 and the emerald overlay. Termination with no type gives STABILIZE(3) and
    /// removes the movement scale behaviour. Termination with a type still gets GOLDEN.
    /// </summary>
    private void _ChangeBrickStateForRewardStage(Brick brick)
    {
        if (_rewardStageBrickType > 0 || _terminating)
        {
            if (_terminating && _rewardStageBrickType <= 0)
            {
                brick.ChangeState("STABILIZE", new StabilizeBrickStateData(3));
                Destroy(brick.gameObject.GetComponent<BrickMovementScaleBehaviour>());
            } else {
                brick.ChangeState("GOLDEN", new GoldenBrickStateData(_rewardStageBrickType-1));
                _AddFreezeFregement(brick, _rewardStageBrickType);
            }
        } 
    }

    /// <summary>
    /// Refused while _addLife is set. The one-time bonus and Health × healthToEnergy are added
    /// before _StartRewardStage sets _inStage, because energy added during the stage is ignored. No
    /// reached level is needed: an empty meter gives a 0.2 s drain that ends the stage.
    /// </summary>
    public void StartRewardStageForTermination()
    {
        if (_addLife)
        {
            return;
        }
        _terminating = true;
        if (!_hasBeenInTerminationState)
        {
            _hasBeenInTerminationState = true;
            _AddEnergyProgress(SettingsManager.Instance.extraEnergyForFirstTime);
        }
        int health = VarManager.Instance.GetVar<int>("Health");
        RewardStage.Instance._AddEnergyProgress(health * SettingsManager.Instance.healthToEnergy);

        _StartRewardStage();
    }
    
    private void _StartRewardStage()
    {
        // The brick type is fixed here from the level at entry. The falling brick is converted
        // only if it is not yet placed.
        _inStage = true;
        _noGoldenBrick = false;
        _rewardStageBrickType = _RewardStageBrickType();
        Brick brick = BrickManager.Instance.currentBrick;
        if (brick != null && !brick.placed) {
            _ChangeBrickStateForRewardStage(brick);
            _currentBrickInStage = brick;
        }
        AudioManager.Instance.ChangeBackgroundMusic();

        // Termination drains immediately; a normal stage waits for REWARD_STAGE_ANIM_END.
        if (terminating)
        {
            EventManager.Instance.DispatchEvent(new BaseEvent(GameEvent.TERMINATION_STAGE_ENTER));
            _ChangeEnergy(0);            
        } else
        {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_ENTER));
        }    
    }

    private void _HandleRewardStageAnimEnd(BaseEvent evt)
    {
        _ChangeEnergy(0);
    }

    private void _EndRewardStage(float toProgress = 0f)
    {
        // Tween completion target, called by name with the tween's target value. It does nothing
        // when no game is being played.
        if (NETools.IsNotPlayingGame()) {
            return;
        }

        // terminating is read before _Reset clears it.
        bool terminate = terminating;
        bool addlife = _addLife;
        _Reset(toProgress);
        Debug.Log("endstage " + terminate + " " + addlife + " " + VarManager.Instance.GetVar<int>("Health"));
        
        _redEnergy.SetActive(false);

        AudioManager.Instance.ChangeBackgroundMusic();

        _energyUpgrade.SetActive(true);
        _UpdateEnergyUpgradeDisplay();

        // A termination exit with no kept life and health at or below zero opens the end-game
        // dialog. Otherwise play continues and the kept life is used up.
        if (terminate)
        {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.TERMINATION_STAGE_EXIT));
            if (!addlife && VarManager.Instance.GetVar<int>("Health") <= 0)
            {
                StateManager.Instance.state = "GAME";
                EventManager.Instance.DispatchEvent(new DialogEvent("DIALOG_CREATED", DialogType.END_GAME));
            }
            else
            {
                StateManager.Instance.state = "GAME";
                _addLife = false;
            }
        }
        else
        {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_EXIT));
        }
    }

    private void _UpdateEnergyFireDisplay()
    {
        var energyFireSprite = _energyFire.GetComponent<UISprite>();
        var fireLocalPosition = energyFireSprite.transform.localPosition;
        // The fire sits 13 units below the liquid's top edge (its y plus height); only y changes.
        fireLocalPosition.y = _liquidSprite.transform.localPosition.y + _liquidSprite.height - 13f;
        energyFireSprite.transform.localPosition = fireLocalPosition;
    }

    private void _UpdateEnergyUpgradeDisplay()
    {
        var energyUpgradeSprite = _energyUpgrade.GetComponent<UISprite>();
        var upgradeLocalPosition = energyUpgradeSprite.transform.localPosition;
        // The upgrade marker sits exactly at the liquid's top edge.
        upgradeLocalPosition.y = _liquidSprite.transform.localPosition.y + _liquidSprite.height;
        energyUpgradeSprite.transform.localPosition = upgradeLocalPosition;
    }

    private void _ChangeEnergy(float toProgress)
    {
        // Tweens linearly from the stored value, floored at 0, to toProgress over distance ÷ drain
        // rate + 0.2 s; e.g. 80 to 0 at 10 per second lasts 8.2 s. The rate is read once here, so
        // level changes during the drain don't change its speed.
        float from = VarManager.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE");
        if (from < 0f)
        {
            Debug.Log("small than 0");
        }
        from = Mathf.Max(from, 0);
        Hashtable ht = new Hashtable();
        ht.Add("time", Mathf.Abs(toProgress - from) / _EnergyDecrementPerSecond() + 0.2f);
        ht.Add("name", "changeEnergy");
        ht.Add("from", Mathf.Max(from, 0));
        ht.Add("to", toProgress);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("onupdate", "_UpdateProgressDisplayCallback");
        ht.Add("onupdatetarget", this.gameObject);
        // Completion calls _EndRewardStage with toProgress, for raises as well as drains.
        ht.Add("oncomplete", "_EndRewardStage");
        ht.Add("oncompleteparams", toProgress);
        ht.Add("oncompletetarget", this.gameObject);
        // The name changeEnergy is what _PauseDecreaseEngerProgress uses to stop this tween.
        iTween.ValueTo(this.gameObject, ht);

        _energyUpgrade.SetActive(false);
        Vector3 position = _energyFire.transform.localPosition;
        position.x = 0;
        position.y = 350;
        _energyFire.transform.localPosition = position;
    }

    private void _PauseDecreaseEngerProgress()
    {
        iTween.StopByName(this.gameObject, "changeEnergy");
    }

    void _AddFreezeFregement(Brick brick, int rewardStageBrickType)
    {
        // The overlay child matches the brick's transform and uses the brick's sprite collection
        // at sorting order 1. _HandleBrickPlaced finds it by the name freezeFragment to remove it.
        GameObject go = new GameObject();
        go.transform.parent = brick.gameObject.transform;
        go.transform.position = brick.gameObject.transform.position;
        go.transform.rotation = brick.gameObject.transform.rotation;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.name = "freezeFragment";

        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        if (sprite != null)
        {
            sprite.Collection = brick.gameObject.GetComponent<tk2dSprite>().Collection;
            sprite.SetSprite( _GetFreezeFregementName(brick, rewardStageBrickType));
            sprite.SortingOrder = 1;
        }
    }

    string _GetFreezeFregementName(Brick brick, int rewardStageBrickType) {
        // Builds prefix + freeze_ + shape. Types 1, 2 and 4 have prefixes; other types get a plain
        // freeze_ name. Brick types beyond the seven shapes return an empty name. E.g. type 4 with
        // shape index 5 gives ruby_freeze_T.
        string result = string.Empty;
        string[] names = {"I", "L1", "L2", "Z1", "Z2", "T", "S"};
        if ((int)brick.type >= names.GetLength(0)) {
            return result;
        }
        switch (rewardStageBrickType) {
            case 1:
                result = "golden_";
                break;
            case 2:
                result = "emerald_";
                break;
            case 4:
                result = "ruby_";
                break;
        }
        result = result + "freeze_" + names[(int)brick.type];
        return result;
    }

    void _HandleBrickLimit(BaseEvent evt){
        // Hitting the brick limit during termination with upgradable health marks the life as
        // kept.
        if (terminating && VarManager.Instance.GetVar<int>("UpgradableHealth") >= 1){
            _addLife = true;
        }
    }

    void _HandleBrickPlaced(BaseEvent evt)
    {
        // Every placed brick earns energy, which is ignored in the stage. Only the stage brick
        // pays its coins, loses its overlay and is stabilized, with data 3 in termination and 0
        // otherwise.
        Brick brick = (Brick)evt.data;
        if (brick == null) {
            return;
        }
        AddEnergyForBrick(brick);
        AddEnergyForPoundedBrick(brick.speedWhenPlaced);

        if (_currentBrickInStage == null || brick != _currentBrickInStage) {
            return;
        }
        // handle special bricks(become golden...)
        int coins = brick.coinsWorth;
        VarManager.Instance.AddToVar<int>("CoinsEarned", coins);
        VarManager.Instance.AddToVar<int>("CoinsEarnedInCheckpoins", coins);

        GameObject go = WBTools.FindChildByName(brick.gameObject, "freezeFragment");
        if (go != null) {
            GameObject.Destroy(go);
        }

        if (!_terminating) {
            // needAddCoin is cleared after the coins are credited above.
            brick.needAddCoin = false;
            brick.ChangeState("STABILIZE", new StabilizeBrickStateData(0));
        } else {
            brick.needAddCoin = false;
            brick.ChangeState("STABILIZE", new StabilizeBrickStateData(3));
        }
    }
}
