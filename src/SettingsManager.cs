/*
 * A persistent singleton holding game-wide tuning values as public fields. It also holds debug
 * switches, a cached genuine-build check and clamped screen sizes. Because the fields are public
 * on a Unity component, values set on the scene object override these initializers. Fields without
 * an initializer start at 0, or at the enum's first value. On Start the object is kept across
 * scene loads, and when debug is on a summary of active debug switches is logged.
 */
using UnityEngine;

public class SettingsManager : Singleton<SettingsManager>
{
  #region Debug
  /// <summary>
  /// Master debug switch. Among the debug getters below, only debugSkipMissions depends on it.
  /// </summary>
  public bool debug = false;
  /// <summary>
  /// `debug &amp;&amp; true` evaluates to debug, so missions are skippable exactly when debug is
  /// on.
  /// </summary>
  public bool debugSkipMissions {
    get { return debug &&
      true; }
  }
  /// <summary>
  /// This getter and the next four return a constant false whatever debug is, so enabling one of
  /// them means editing its getter body.
  /// </summary>
  public bool debugHighEnemyFreq {
    get { return false; }
  }
  public bool debugDisableTutorials {
    get { return false; }
  }
  public bool debugHighPowerupFreq {
    get { return false; }
  }
  public bool debugNotGenuine {
    get { return false; }
  }
  public bool debugFullUnlock {
    get { return false; }
  }
  #endregion
  #region Version specific
  public string iTunesAppID = "YOUR_ITUNES_APP_ID";
  /// <summary>
  /// SharePopup reads useSocialFeatures to decide whether to register its share listeners.
  /// </summary>
  public bool useSocialFeatures = true;
  public bool useLeaderboard = true;
  public bool useAchievements = true;
  public bool useIAP = true;
  #endregion

  /// <summary>
  /// Three-state cache for isGenuine: -1 means not yet checked, 0 means not genuine, 1 means
  /// genuine.
  /// </summary>
  private int _isGenuine = -1;
  /// <summary>
  /// The check is computed on first access and reused afterwards. If the platform offers no genuine
  /// check, the build counts as genuine. debugNotGenuine can force 0 only on platforms where the
  /// check is available.
  /// </summary>
  public bool isGenuine {
    get {
      if (_isGenuine == -1) {
        if (Application.genuineCheckAvailable) {
          _isGenuine = Application.genuine ? 1 : 0;
          if (debugNotGenuine) _isGenuine = 0; // Mock not genuine version when testing
        } else {
          _isGenuine = 1;
        }
      }

      return _isGenuine == 1;
    }
  }

  /// <summary>
  /// Negative sizes are clamped to 0, so a reported width of -1 yields 0. The same applies to the
  /// height below.
  /// </summary>
  public int screenWidth {
    get { return Mathf.Max(0, Screen.width); }
  }
  public int screenHeight {
    get { return Mathf.Max(0, Screen.height); }
  }

  

	/// <summary>
	/// Fields without initializers, down to spawnPowerUpConditionType, are 0 unless set on the
	/// scene object.
	/// </summary>
	public int longBrickNr;

	public float brickGravity;
	public float floatingCastleSpeed;
	public float rewardingBrickSpeed;
	public float terminatingBrickSpeed;
	/// <summary>
	/// Unset enum fields start at their first value: RigidbodyInterpolation.None here, and
	/// CollisionDetectionMode.Discrete on the next line.
	/// </summary>
	public RigidbodyInterpolation brickInterpolation;
	public CollisionDetectionMode brickCollisionDetectionMode;
	public float dropDownSpeedParameterC;
	public int spawnPowerUpConditionType;
	public int finalWorldLevel = 2;
	public float checkpointSpeedPerSecond = 20;
	public int additionalHealthAmount = 1;
	public int startHealth = 3;
	public int startMana = 3;
	public int manaIncreasePerLevel = 1;
	/// <summary>
	/// The drop speed starts at 1.5. increaseDropSpeedAmount is 0.5, and increasedDropSpeedMax caps
	/// the raised value at 15. Enemy drop speed has its own cap of 40.
	/// </summary>
	public float startBrickDropSpeed = 1.5f;
	public float increaseDropSpeedAmount = 0.5f;
	public float increasedDropSpeedMax = 15;
	public float enemyDropSpeedMax = 40;
	/// <summary>
	/// The starting wind force is 1.5. windForceInc and windForceMax appear further down.
	/// </summary>
	public float windForce = 1.5f;

  #region Physics
	public float brickScale = 1.0f;
	public float colliderSize = 0.875f;
	/// <summary>
	/// Both this and brickMass start at 2.
	/// </summary>
	public float currentBrickMass = 2;
	public float nudgeOverlap = 0.275f;

	// Unity physics parameters
	public float brickMass = 2;
	public float brickDrag = 0.01f;
	public float brickAngularDrag = 0.05f;
	/// <summary>
	/// The value is negative, so gravity points down the y axis.
	/// </summary>
	public float gravity = -18.0f;
	public int solverIterationCount = 5;

	/// <summary>
	/// These three friction and bounce values all lie within 0 to 1.
	/// </summary>
	public float dynamicFriction = 0.35f;
	public float staticFriction = 0.05f;
	public float bounciness = 0.4f;
  #endregion
  #region Camera constants
  // Camera vertical movement
	public float brickMoveStep = 0.5f;
	public float brickMoveInitialDelay = 0.15f;
	public float brickMoveRepeatDelay = 0.06f;

	// Cameras
	public int maxBrickPosition = 8;
	public int brickSpawnOffset = 16; // Extra height above screen where the brick is spawned
	public int cameraTopOffset = 3;   // Extra height above spawning point that shows in first camera 
	public float cameraBaskZoomFactor = 0.7f; // Multiplied on the height values
  #endregion

	public int minTowerHeight = 9;

	/// <summary>
	/// The per-brick coin object counts rise with the brick tier: 3, 5, 7 and 10.
	/// </summary>
	public int coinsPerBrick = 5;
	public int coinObjectsPerGoldenBrick = 3;
	public int coinObjectsPerEmeraldBrick = 5;
	public int coinObjectsPerSaphireBrick = 7;
	public int coinObjectsPerRubyBrick = 10;
	public int maxGoldenBrickMultiplier = 8;

	// Social related, don't forget to add first the leaderboard in iTunesConnect
	public string leaderboardHeightId = "HighestTower";
	/// <summary>
	/// WorldLeaderboardItem appends its base id to a world id. With this suffix, a world id "w1"
	/// would give "w1_TOWER_HEIGHT".
	/// </summary>
	public string worldHeightLeaderboardBaseId = "_TOWER_HEIGHT";
	public bool showFriendScores = true;
	// Score Notification
	public int heightToScoreFactor = 10;

	// Market access
	public int nrOfTutorialsNeededToAccessMarket = 3;

	// Share
	public string hashTag = "#99bricks";

	// Drop down speed basics
	public int checkpointStartIncDropSpeed = 2;

	// Wind and wind force
	public int checkpointStartWind = 1;
	/// <summary>
	/// Stepping 0.1 at a time, the starting wind force of 1.5 reaches windForceMax of 2.0 after
	/// five steps.
	/// </summary>
	public float windForceInc = 0.1f;
	public int checkpointStartWindForceInc = 4;
	public float windForceMax = 2.0f;

	// World based constraints, no need to worry later, just edit key
	// tower level
	// first world: castle
	public int towerLv1 = 18;
	// second world: aircraft carrier
	public int towerLv2 = 10;
	// third world: moon base
	public int towerLv3 = 12;
	// forth world: space station
	public int towerLv4 = 14;
	// fifth world: planet lib
	public int towerLv5 = 16;
	// sixth world: or factory
	public int towerLv6 = 18;
	/// <summary>
	/// From level 7 the tower levels rise by 2 per level up to 26 at level 10. Levels 11 to 20 all
	/// stay at 26.
	/// </summary>
	public int towerLv7 = 20;
	public int towerLv8 = 22;
	public int towerLv9 = 24;
	public int towerLv10 = 26;
	public int towerLv11 = 26;
	public int towerLv12 = 26;
	public int towerLv13 = 26;
	public int towerLv14 = 26;
	public int towerLv15 = 26;
	public int towerLv16 = 26;
	public int towerLv17 = 26;
	public int towerLv18 = 26;
	public int towerLv19 = 26;
	public int towerLv20 = 26;
	// check point iteration
	public int heightDiffBetweenCheckpoints = 15;
	/// <summary>
	/// Checkpoint height values, in the same integer units as the tower levels.
	/// </summary>
	public int heightIncPerCheckpoint = 5;
	public int checkpointStartHeightInc = 2;
	// coin
	public int coinCheckpoint = 2;
	/// <summary>
	/// coinCheckpointAddition and its increment are floats, while the other coin values are whole
	/// numbers.
	/// </summary>
	public float coinCheckpointAddition = 1.1f;
	public float coinCheckpointAdditionInc = 0.1f;
	public int coinPerDroppedBrick = 10;
	public int undoCoin = 5;

	// ground base and power up
	public float dragDownVecMultiplier = 10;

	//enemies
	public float wizardStartHeight = 10.0f;
	public float wizardCastHeight = 5.0f;
	/// <summary>
	/// A string holding two semicolon-separated numbers, 0.5 and 2.0.
	/// </summary>
	public string wizardSpawnInterval = "0.5;2.0";
	/// <summary>
	/// The enemy spawn and cast heights are also two-part semicolon strings. Their second part is
	/// negative.
	/// </summary>
	public string enemySpawnHeight1 = "1;-12";
	public string enemyCastHeight1 = "1;-8";
	public int enemyStartCheckpoint1 = 4;
	public int enemyEndCheckpoint1 = 999;
	/// <summary>
	/// Enemy type lists are semicolon-separated ids: three in the first set, five in the second.
	/// </summary>
	public string enemyType1 = "1;2;4";
	public string enemySpawnHeight2 = "1;-15";
	public string enemyCastHeight2 = "1;-11";
	public int enemyStartCheckpoint2 = 14;
	public int enemyEndCheckpoint2 = 999;
	public string enemyType2 = "1;2;3;4;5";

	// reward stage control
	public int coinProgress = 100;
	public float rewardStageDuration = 5.0f;
	public int rewardStageBrickType = 1;
	/// <summary>
	/// The three reward stage levels line up by suffix. Their energies are 300, 600 and 1000, their
	/// decrements 50, 100 and 200, and their brick types 1, 2 and 3.
	/// </summary>
	public float rewardStageEnergyLv1 = 300;
	public float rewardStageEnergyLv2 = 600;
	public float rewardStageEnergyLv3 = 1000;
	public float flashBar = 0.3f;
	public float energyDecrementOfLv1 = 50;
	public float energyDecrementOfLv2 = 100;
	public float energyDecrementOfLv3 = 200;
	public int brickTypeOfLv1 = 1;
	public int brickTypeOfLv2 = 2;
	public int brickTypeOfLv3 = 3;

  #region Energy calculation
	public float energyPerBrick = 10;
	/// <summary>
	/// The energy multipliers for the five brick kinds are 1, 1.7, 2.7, 4 and 6. The score
	/// multipliers below use the same values.
	/// </summary>
	public float normalBrickEnergyMultiplier = 1f;
	public float goldenBrickEnergyMultiplier = 1.7f;
	public float eneraldEnergyMultiplier = 2.7f;
	public float saphierEnergyMultiplier = 4f;
	public float rubyEnergyMultiplier = 6f;
	public float energyAddition = 1f;
	public float energyAdditionInc = 0.2f;
	public float energyOfPoundedBrick = 5;
	public float poundSpeedThreshold = 15.0f;
	public float dragDownEnergyMultiplier = 0.1f;
	public int comboThresholdToAddEnergy = 10;
	public float energyOfCombo = 10f;
	public float energyOfWidthEx = 5.0f;
	public float energyForPowerUp = 200;
  #endregion
  #region Score calculation
	public int scorePerBrick = 1;
	public float normalBrickScoreMultiplier = 1f;
	public float goldenBrickScoreMultiplier = 1.7f;
	public float eneraldScoreMultiplier = 2.7f;
	public float saphierScoreMultiplier = 4f;
	public float rubyScoreMultiplier = 6f;
	/// <summary>
	/// comboMax caps the combo at 10. The multiplier 0.5 and the correction -3 are set separately.
	/// </summary>
	public int comboMax = 10;
	public float comboMultiplier = 0.5f;
	public int comboCorrection = -3;
	public int scorePerBrickForCheckpoint = 1;
	public int scoreForMagicCast = 100;
	public int scoreForZappedEnemy = 200;
	public int scoreForEnemyObstruct = 10;
	public float heightScoreMultiplier = 1f;
	public float exWidthMultiplier = 1f;
	public float heigthDiffForExWidth = 3f;
  #endregion
  #region Gesture control
	public int moveVRule = 1;
	public float moveDownThreshold = 65f;
	public float moveUpThreshold = 20f;
	public float moveDownThreshold2 = 5f;
	public float bufferingTime = 0.2f;
	public float speedNeverStop = 30.0f;
	public float moveVMultiplier = 1.1f;

	/// <summary>
	/// A semicolon-separated string of three numbers, 33, 55 and 33.
	/// </summary>
	public string moveHorizontlaThreshold = "33;55;33";
	public float directionJudgementScale = 2;
	public int moveHGestureResetSwitch = 1;
  #endregion

	// Limitation of impacts of power up on towers completed
	public float maxDragDownSpeed = 30;

  #region Special level
	/// <summary>
	/// Termination-skill tuning. Health and mana have separate energy conversion values, 30 and 15.
	/// </summary>
	public float multiplierForGravityInTerminateSkill = 0.2f;
	public float newSpeedInInTerminateSkill = 0.4f;
	public float energySpeedInInTerminateSkill = 0.4f;
	public float healthToEnergy = 30;
	public float manaToEnergy = 15;
	public float energyDecreaseFactorInTerminateSkill = 0.2f;
	public float extraEnergyForFirstTime = 100;
  #endregion

  // forbidden bricks by randomly generation, forbidden bricks corresponding to world
	// first world: castle
	public string forbbidenBrickTypes1 = string.Empty;
	// second world: aircraft carrier
	public string forbbidenBrickTypes2 = string.Empty;
	// third world: moon base
	public string forbbidenBrickTypes3 = string.Empty;
	// forth world: space station
	public string forbbidenBrickTypes4 = string.Empty;
	// fifth world: planet lib
	public string forbbidenBrickTypes5 = string.Empty;
	// Level 6 to 20
	public string forbbidenBrickTypes6 = string.Empty;
	/// <summary>
	/// Empty strings by default, so no brick types are listed for these levels unless they are set
	/// on the scene object.
	/// </summary>
	public string forbbidenBrickTypes7 = string.Empty;
	public string forbbidenBrickTypes8 = string.Empty;
	public string forbbidenBrickTypes9 = string.Empty;
	public string forbbidenBrickTypes10 = string.Empty;
	public string forbbidenBrickTypes11 = string.Empty;
	public string forbbidenBrickTypes12 = string.Empty;
	public string forbbidenBrickTypes13 = string.Empty;
	public string forbbidenBrickTypes14 = string.Empty;
	public string forbbidenBrickTypes15 = string.Empty;
	public string forbbidenBrickTypes16 = string.Empty;
	public string forbbidenBrickTypes17 = string.Empty;
	public string forbbidenBrickTypes18 = string.Empty;
	public string forbbidenBrickTypes19 = string.Empty;
	public string forbbidenBrickTypes20 = string.Empty;
	// world based special stage defination, 1 as enable
	public string specialTowerLevel1 = string.Empty;
	/// <summary>
	/// The special stage flags for levels 2 to 20 also default to empty strings.
	/// </summary>
	public string specialTowerLevel2 = string.Empty;
	public string specialTowerLevel3 = string.Empty;
	public string specialTowerLevel4 = string.Empty;
	public string specialTowerLevel5 = string.Empty;
	public string specialTowerLevel6 = string.Empty;
	public string specialTowerLevel7 = string.Empty;
	public string specialTowerLevel8 = string.Empty;
	public string specialTowerLevel9 = string.Empty;
	public string specialTowerLevel10 = string.Empty;
	public string specialTowerLevel11 = string.Empty;
	public string specialTowerLevel12 = string.Empty;
	public string specialTowerLevel13 = string.Empty;
	public string specialTowerLevel14 = string.Empty;
	public string specialTowerLevel15 = string.Empty;
	public string specialTowerLevel16 = string.Empty;
	public string specialTowerLevel17 = string.Empty;
	public string specialTowerLevel18 = string.Empty;
	public string specialTowerLevel19 = string.Empty;
	public string specialTowerLevel20 = string.Empty;

	// 设计师数值
  #region Brick limit factor
	public float brickLimitFactor1 = 21;
	/// <summary>
	/// The second factor is negative. brickLimitMin is a separate value of 10.
	/// </summary>
	public float brickLimitFactor2 = -0.3f;
	public float brickLimitMin = 10;
	public float poundedSpeed = 15.0f;
  #endregion
	public int towerLeveForZTypeBrick = 2;
  #region Drop down speed control
	public float dropDownSpeedParameterA = 0.3f;
	public float dropDownSpeedParameterB = 1.1f;
  #endregion
  #region Special tower level Bird
	// used to calculate coin progress increament
	public float specialTowerLevelBirdParameterJ = 2.1f;
	/// <summary>
	/// Written as -1 / 30f so the division is done in floating point and gives about -0.0333. With
	/// integer operands it would be 0.
	/// </summary>
	public float specialTowerLevelBirdParameterK = -1 / 30f;
  #endregion

  #region Background music
	// Background music
	public string bgmForGame = "MUSIC_GAME";
	/// <summary>
	/// Music entries are string keys, one per game situation.
	/// </summary>
	public string bgmForWindStart = "WIND_STAGE_BGM";
	public string bgmForRewardStage = "REWARD_STAGE_BGM";
	public string bgmForTerminationState = "TERMINATION_STATE_BGM";
	public string bgmForSpecialTowerLevel = "SPECIAL_STAGE_BGM";
  #endregion

	/// <summary>
	/// Empty by default, like the other list strings.
	/// </summary>
	public string forbiddenPowerUpLevel = string.Empty;
  #region Building unlock condition
	/// <summary>
	/// The reward values for buildings 1 to 3 rise by 100 each: 200, 300 and 400.
	/// </summary>
	public int beyondBuildingReward1 = 200;
	public int beyondBuildingReward2 = 300;
	public int beyondBuildingReward3 = 400;
  #endregion

	private void Start() {
		// Keeps this object alive across scene changes, such as the "Game" scene load that
		// Preloader starts.
		DontDestroyOnLoad(transform.gameObject);
    
    // With the getters as written, turning debug on logs only the "Missions Skippable" line
    // between the two dashed borders.
    if (debug) {
      string s = "----------------------\n  DEBUG MODE ENABLED  \n";
      if (debugSkipMissions) s += "- Missions Skippable\n";
      if (debugHighEnemyFreq) s += "- High Enemy Frequency\n";
      if (debugDisableTutorials) s += "- Tutorials Disabled\n";
      if (debugHighPowerupFreq) s += "- High Powerup Frequency\n";
      if (debugNotGenuine) s += "- Not Genuine\n";
      if (debugFullUnlock) s += "- Full Unlock\n";
      s += "----------------------";
      Debug.LogWarning(s);
    }
	}
}
