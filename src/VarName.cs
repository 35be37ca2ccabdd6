/*
 * provides names for values that are stored in GameData
 */

public class VarName
{
    // general assets
    public const string HEIGHT = "Height"; //vital
    /// <summary>
    /// A public const is copied into calling code when that code is compiled, so another assembly
    /// keeps the old text until it is rebuilt. AVAILABLE_VALUES below also joins suffixes to these
    /// values: SCORE + "_MaxInGame" is the key "Score_MaxInGame", so editing "Score" here changes
    /// its three derived keys too.
    /// </summary>
    public const string SCORE = "Score"; //vital
    /// <summary>
    /// In AVAILABLE_VALUES this key, like Streak, Checkpoints and CoinsEarned, gets only the
    /// _MaxInGame and _NewMaxOverall suffixes; the _MaxOverall form is listed just for Height and
    /// Score.
    /// </summary>
    public const string BRICKS_IN_TOWER = "BricksInTower"; //vital
    public const string TINY_BRICKS_IN_TOWER = "TinyBricksInTower"; //vital
    public const string LARGE_BRICKS_IN_TOWER = "LargeBricksInTower"; //vital
    public const string GOLDEN_BRICKS_IN_TOWER = "GoldenBricksInTower"; //vital
    public const string TINY_BRICKS_PLACED = "TinyBricksPlaced"; //vital
    public const string LARGE_BRICKS_PLACED = "LargeBricksPlaced"; //vital
    public const string GOLDEN_BRICKS_PLACED = "GoldenBricksPlaced"; //vital
    public const string STREAK = "Streak"; //vital
    public const string CHECKPOINTS = "Checkpoints"; //vital
    /// <summary>
    /// AVAILABLE_VALUES lists this key in three forms: bare as "CoinsEarned", and as
    /// "CoinsEarned_MaxInGame" and "CoinsEarned_NewMaxOverall". CoinsEarnedForLevelUp and
    /// CoinsEarnedInCheckpoins both begin with this text, so a StartsWith test on "CoinsEarned" is
    /// true for them as well.
    /// </summary>
    public const string COINS_EARNED = "CoinsEarned"; //vital
    public const string COINS_EARNED_FOR_LEVEL_UP = "CoinsEarnedForLevelUp";//vital
    public const string COINS_SPENT = "CoinsSpent"; //vital
    public const string COINS_PURCHASED = "CoinsPurchased"; //vital
    /// <summary>
    /// The stored text is "CoinsEarnedInCheckpoins", which differs from the identifier; anything
    /// that compares keys by text must use this exact spelling, and editing the string points the
    /// constant at a different key.
    /// </summary>
    public const string COINS_EARNED_IN_CHECKPOINT = "CoinsEarnedInCheckpoins"; //vital
    public const string CHECKPOINT_HEIGHT = "CheckpointHeight"; //vital
    public const string MAX_POWERUP_LEVEL_USED = "MaxPowerupLevelUsed"; //vital
    /// <summary>
    /// The key text here is "DiscaredBricks", not the identifier spelled out, so text searches for
    /// this key need that exact spelling.
    /// </summary>
    public const string DISCARDED_BRICKS = "DiscaredBricks"; //vital
    public const string DROPPED_BRICKS = "DroppedBricks"; //vital
    public const string SPAWNED_BRICKS = "SpawnedBricks"; //vital
    public const string ROTATES = "Rotates"; //vital
    /// <summary>
    /// TowerLevel is listed in AVAILABLE_VALUES; that array is a static field filled from these
    /// constants once, when the class is first used.
    /// </summary>
    public const string TOWER_LEVEL = "TowerLevel"; //vital
    public const string CAMERA_HEIGHT = "CameraHeight";//vital
    public const string CAMERA_OFFSET = "CameraOffset";//vital
    public const string SELECTED_WORLD = "SelectedWorld";//vital
    public const string UNLOCK_SHOWN = "UnlockShown";//vital

    /// <summary>
    /// BricksLeft, NextBrick, Health and Coins appear in AVAILABLE_VALUES as bare keys with no
    /// suffix; MaxHealth, MaxMana and ManaUsed do not appear there.
    /// </summary>
    public const string BRICKS_LEFT = "BricksLeft"; //vital
    public const string NEXT_BRICK = "NextBrick"; //vital
    public const string MAX_HEALTH = "MaxHealth";
    public const string COINS = "Coins"; //vital
    public const string HEALTH = "Health"; //vital
    public const string MANA = "Mana";
    public const string MAX_MANA = "MaxMana";
    public const string MANA_USED = "ManaUsed";
    public const string UNDO_USED = "UndoUsed";
    public const string BRICK_DROP_SPEED = "BrickDropSpeed";
    public const string WIND_FORCE = "WindForce";
    /// <summary>
    /// This value starts with a lower-case letter, unlike its neighbours, so it must be written
    /// exactly as "needDecrypt" wherever the text is used in place of the constant.
    /// </summary>
    public const string NEED_DECRYPT ="needDecrypt";
    /// <summary>
    /// These enemy tuning keys start with "Enemy", the value of ENEMY further down, so a StartsWith
    /// test on that prefix is true for them as well as for the enemy kinds.
    /// </summary>
    public const string ENEMY_LAST_HEIGHT = "EnemyLastHeight";
    public const string ENEMY_START_HEIGHT = "EnemyStartHeight";
    public const string ENEMY_HEIGHT_INCREASE_MIN = "EnemyHeightIncreaseMin";
    public const string ENEMY_HEIGHT_INCREASE_MAX = "EnemyHeightIncreaseMax";
    public const string ENEMY_BASE_LEVEL = "EnemyBaseLevel";
    /// <summary>
    /// The stored text is "BricksEarned", not a form of the identifier, so searching data by key
    /// text must use "BricksEarned".
    /// </summary>
    public const string STARS_EARNED = "BricksEarned";
    public const string GAMES_PLAYED = "GamesPlayed";
    public const string TIME_PLAYED = "TimePlayed";
    public const string DROP_SPEED_SPEED_UP = "DropSpeedSpeedUp";
    public const string RotationAllowed = "RotationAllowed";
    public const string MoveHorizontallyAllowed = "MoveHorizontallyAllowed";
    public const string MoveDownAllowed = "MoveDownAllowed";
    public const string TUTORIALS_DONE = "TUTORIALS_DONE";
    public const string NotInGameEventActive = "NotInGameEventActive";
    /// <summary>
    /// Of the upgradable keys, long bricks, mini base, stabilize and golden bricks are listed in
    /// AVAILABLE_VALUES; slowdown, health and mana are not.
    /// </summary>
    public const string UPGRADABLE_LONG_BRICKS = "UpgradableLongBricks";
    public const string UPGRADABLE_MINI_BASE = "UpgradableMiniBase";
    public const string UPGRADABLE_STABILIZE = "UpgradableStabilize";
    public const string UPGRADABLE_SLOWDOWN = "UpgradableSlowdown";
    public const string UPGRADABLE_GOLDEN_BRICKS = "UpgradableGoldenBricks";
    public const string UPGRADABLE_HEALTH = "UpgradableHealth";
    public const string UPGRADABLE_MANA = "UpgradableMana";
    public const string INSTANT_EXTRA_COINS = "INSTANT_EXTRA_COINS";
    public const string INSTANT_EXTRA_HEALTH = "INSTANT_EXTRA_HEALTH";
    public const string INSTANT_EXTRA_MANA = "INSTANT_EXTRA_MANA";

    public const string AdditionalHealth = "AdditionalHealth";
    public const string HeadStart = "HeadStart";
    public const string Zoom = "Zoom";
    public const string GOLDEN_MULTIPLIER = "GOLDEN_MULTIPLIER";
    public const string BRICK_WORTH = "BrickWorth";
    public const string ICE_BRICKS_TURNED_GOLD = "IceBricksTurnedGold";

    // mission stuff

    public const string MISSION_LEVEL = "MissionLevel";
    /// <summary>
    /// The three active-mission keys differ only in their last digit, which runs 1 to 3.
    /// </summary>
    public const string ACTIVE_MISSION_1 = "ActiveMission1";
    public const string ACTIVE_MISSION_2 = "ActiveMission2";
    public const string ACTIVE_MISSION_3 = "ActiveMission3";
    public const string TOTAL_MISSION_VALUE = "TotalMissionValue";
    public const string TOTAL_LEVEL_VALUE = "TotalLevelValue";
    public const string MISSIONS_COMPLETED = "MissionsCompleted";
   

    // fancy fancy

    public const string SELECTED_HOUSE = "SelectedHouse";
    public const string SELECTED_OUTFIT = "SelectedOutfit";
    public const string SELECTED_MASK = "SelectedMask";
    public const string SELECTED_HAT = "SelectedHat";
    public const string SELECTED_STAFF = "SelectedStaff";

    // other stuff

    public const string POWERUPS_ACQUIRED = "PowerupsAcquired";
    public const string POWERUPS_UPGRADED = "PowerupsUpgraded";
    public const string POWERUPS_UPGRADED_TO_MAX = "PowerupsUpgradedToMax";
    public const string TOWERS_SHARED = "TowersShared";
    /// <summary>
    /// AVAILABLE_VALUES lists this key and FOLLOWED_ON_TWITER next to "RateUs", a literal with no
    /// constant in this class, as are "MUSIC_ON" and "SFX_ON".
    /// </summary>
    public const string LIKED_ON_FACEBOOK = "LikedOnFacebook";
    /// <summary>
    /// The key text is "FollowedOnTwitter", spelled differently from the identifier.
    /// </summary>
    public const string FOLLOWED_ON_TWITER = "FollowedOnTwitter";
    public const string OBSTACLES_HIT = "ObstaclesHit";
    public const string ROOFS_ON_MINI_BASES = "RoofsOnMiniBases";

    // enemy 
    public const string ENEMY = "Enemy";
    /// <summary>
    /// Each enemy kind here starts with "Enemy", the value of ENEMY, which AVAILABLE_VALUES lists
    /// as a prefix; ice, invisible, large, obstacle, small, speed up and tilt are also listed there
    /// by name, and wind is not.
    /// </summary>
    public const string ENEMY_SPEED_UP = "EnemySpeedUp";
    public const string ENEMY_ICE = "EnemyIce";
    public const string ENEMY_LARGE = "EnemyLarge";
    public const string ENEMY_SMALL = "EnemySmall";
    public const string ENEMY_INVISIBLE = "EnemyInvisible";
    public const string ENEMY_WIND = "EnemyWind";
    public const string ENEMY_OBSTACLE = "EnemyObstacle";
    public const string ENEMY_TILT = "EnemyTilt";

    // hack stuff
    public const string PROHIBITED_IN_GAME_EVENT_NAME = "ProhibitedInGameEventName";
    /// <summary>
    /// The key text is singular, "AdditionalPowerupSlot", while the identifier is plural.
    /// </summary>
    public const string ADDITIONAL_POWERUP_SLOTS = "AdditionalPowerupSlot";
    public const string POWERUPS_VISIBLE = "PowerupsVisible";
    public const string POWERUP_AT_START = "PowerupAtStart";
    /// <summary>
    /// The text uses "PowerUp" with a capital U, unlike "PowerupAtStart" and "PowerupsVisible";
    /// default C# string equality is case-sensitive, so comparisons by text must match that case.
    /// </summary>
    public const string POWERUP_BRICK_WAIT_REDUCTION_FACTOR = "PowerUpBrickWaitReductionFactor";

    //experimental
    public const string PHYSICS_PAUSED = "PHYSICS_PAUSED";
    public const string FLOATING_SPEED = "FLOATING_SPEED";

    //hud
    public const string LAST_BOUGHT_POWERUP = "LastBoughtPowerUp";
	public const string PURCHASED_IAP = "PURCHASED_IAP";
	
	// Quality & language
    public const string _URL = "Url";
	/// <summary>
	/// RESTORED_SAVE_DATA_WORLD_UNLOCK begins with this whole value, so a StartsWith test on
	/// "RESTORED_SAVE_DATA" is true for both keys.
	/// </summary>
	public const string RESTORED_SAVE_DATA = "RESTORED_SAVE_DATA";
	public const string RESTORED_SAVE_DATA_WORLD_UNLOCK = "RESTORED_SAVE_DATA_WORLD_UNLOCK";
    public const string HIGH_QUALITY = "HIGH_QUALITY";
    public const string TIME_OF_RATE_REQUEST = "TIME_OF_RATE_REQUEST";
    public const string DONT_ASK_FOR_RATE_AGAIN = "DONT_ASK_FOR_RATE_AGAIN";
    public const string QUALITY_POPUP_SHOWN = "QUALITY_POPUP_SHOWN";
	
	public const string NOT_GENUINE_POPUP_SHOWN = "NOT_GENUINE_POPUP_SHOWN";

    // authentication
    public const string AUTHENTICATION_CANCELLED = "AUTHENTICATION_CANCELLED";

    // global skip ad counter
    public const string SHOW_AD_COUNTER = "SHOW_AD_COUNTER";
    
    // ad implementation
    public const string AD_IMPLEMENTATION_INDEX = "AD_IMPLEMENTATION_INDEX";
    // banner ad implementation
    public const string BANNER_AD_IMPLEMENTATION_INDEX = "BANNER_AD_IMPLEMENTATION_INDEX";
    // cross promotion implementation
    public const string CROSS_PROMOTION_IMPLEMENTATION_INDEX = "CROSS_PROMOTION_IMPLEMENTATION_INDEX";
    // offer wall implementation
    public const string OFFER_WALL_IMPLEMENTATION_INDEX = "OFFER_WALL_IMPLEMENTATION_INDEX";

    // coin progress stage for energy reward
    public const string COIN_PROGRESS_FOR_REWARD_STAGE = "COIN_PROGRESS_FOR_REWARD_STAGE";
    // energy stage for reward
    public const string ENERGY_FOR_REWARD_STAGE = "ENERGY_FOR_REWARD_STAGE";
    // value of energy bar when click start
    public const string ENERGY_CONSUME = "ENERGY_CONSUME";

    // * 加入连击数和新纪录
    public const string NEW_SCORE_IN_GAME = "NEW_SCORE_IN_GAME";
    /// <summary>
    /// NEW_SCORE_IN_GAME, just above, begins with this value; AVAILABLE_VALUES lists both as
    /// separate exact entries.
    /// </summary>
    public const string NEW_SCORE = "NEW_SCORE";
    public const string COMBO = "COMBO";

    // * 加入活力
    public const string VITALITY = "VITALITY";
    public const string DEC_VITALITY_TIME = "DEC_VITALITY_TIME";

    // * 加入钻石
    public const string DIAMOND = "Diamond";
    public const string NEED_DIAMOND_IN_GAME = "NEED_DIAMOND_IN_GAME";

    // * 加入道具的项
    public const string ITEM_NEW_PLAYER_PRESENT = "ItemNewPlayerPresent";     // 新手礼包
    public const string ITEM_DOUBLE_COIN = "ItemDoubleCoin";                   // 金币加倍
    public const string ITEM_MORE_SCORE = "ItemMoreScore";                     // 得分加倍
    public const string ITEM_BEGIN_DASH = "ItemBeginDash";
    public const string ITEM_RAGE_POTION = "ItemRagePotion";                   // 疯狂药剂
    public const string SKILL_LIMIT_DASH = "SkillLimitDash";                   // 扫荡

    /// <summary>
    /// Coin and diamond item keys are numbered 0 to 3, and all eight are listed in AVAILABLE_VALUES
    /// after the single item keys.
    /// </summary>
    public const string ITEM_COIN_0 = "ItemCoin0";
    public const string ITEM_COIN_1 = "ItemCoin1";
    public const string ITEM_COIN_2 = "ItemCoin2";
    public const string ITEM_COIN_3 = "ItemCoin3";
    public const string ITEM_DIAMOND_0 = "ItemDiamond0";
    public const string ITEM_DIAMOND_1 = "ItemDiamond1";
    public const string ITEM_DIAMOND_2 = "ItemDiamond2";
    public const string ITEM_DIAMOND_3 = "ItemDiamond3";

	// * 加入传说中的竞技场（为物品切换记忆）
	public const string ShopTabIndex = "ShopTabIndex";

    // * 记录妖杖唯一ID

    // 兑换试用妖杖
    public const string STAFF_DEFAULT_ = "STAFF_DEFAULT_";
    /// <summary>
    /// Each staff value matches its identifier, trailing underscore included, and all nine staff
    /// keys are listed in AVAILABLE_VALUES.
    /// </summary>
    public const string STAFF_IVORY_ = "STAFF_IVORY_";
    public const string STAFF_EYE_OF_THE_FROG_ = "STAFF_EYE_OF_THE_FROG_";

    // 问答兑换
    public const string STAFF_MAGICIAN_ = "STAFF_MAGICIAN_";
    public const string STAFF_OF_THE_FLASH_ = "STAFF_OF_THE_FLASH_";

	// 礼包兑换
    public const string STAFF_CANDY_CANE_ = "STAFF_CANDY_CANE_";

	// 解锁怪物兑换
	public const string STAFF_FEATHERED_ = "STAFF_FEATHERED_";
	public const string STAFF_BLIND_MANS_STICK_ = "STAFF_BLIND_MANS_STICK_";

    // 疯狂药剂兑换
    public const string STAFF_LARGE_ = "STAFF_LARGE_";

    // * 记录面具，衣服和帽子唯一ID

    // 满游戏币兑换试用搞怪装备
    public const string MASK_DEFAULT_ = "MASK_DEFAULT_";
    /// <summary>
    /// All six mask keys, MASK_LEPRECHAUN_ included, are listed in AVAILABLE_VALUES with the same
    /// trailing underscore.
    /// </summary>
    public const string MASK_FEMALE_ = "MASK_FEMALE_";
    public const string MASK_DUTCH_ = "MASK_DUTCH_";
    public const string MASK_PRO_ = "MASK_PRO_";
    public const string MASK_SMOKING_ = "MASK_SMOKING_";

    // 解锁新妖怪兑换
    public const string MASK_LEPRECHAUN_ = "MASK_LEPRECHAUN_";

    // 满金币兑换
    public const string HAT_NONE_ = "NONE_";
    /// <summary>
    /// The hat entry just above has the text "NONE_" without the HAT_ start that the other hat keys
    /// share, so a StartsWith test on "HAT_" misses it.
    /// </summary>
    public const string HAT_FEMALE_ = "HAT_FEMALE_";
    public const string HAT_DUTCH_ = "HAT_DUTCH_";
    public const string HAT_POINTY_ORANGE_ = "HAT_POINTY_ORANGE_";
    public const string HAT_PRO_ = "HAT_PRO_";
    public const string HAT_SMOKING_ = "HAT_SMOKING_";

    // 解锁新妖怪兑换
    public const string HAT_LEPRECHAUN_ = "HAT_LEPRECHAUN_";

    // 满分兑换试用搞怪衣服
    public const string OUTFIT_DEFAULT_ = "OUTFIT_DEFAULT_";
    /// <summary>
    /// All six outfit keys, OUTFIT_LEPRECHAUN_ included, are listed in AVAILABLE_VALUES, followed
    /// there only by SCORE_WORLD_BONUS.
    /// </summary>
    public const string OUTFIT_FEMALE_ = "OUTFIT_FEMALE_";
    public const string OUTFIT_DUTCH_ = "OUTFIT_DUTCH_";
    public const string OUTFIT_PRO_ = "OUTFIT_PRO_";
    public const string OUTFIT_SMOKING_ = "OUTFIT_SMOKING_";

    // 解锁新妖怪兑换
    public const string OUTFIT_LEPRECHAUN_ = "OUTFIT_LEPRECHAUN_";

    // * 客服服装道具选项卡
	public const string FigureShopTabIndex = "FigureShopTabIndex";

    // * 加入新增全局变量

    // * 用户数据变量
    public const string UUID = "UUID";
    public const string NICKNAME = "NICKNAME";
    public const string RANK_PHOTO = "RANK_PHOTO";

    // * 任务数据变量
    public const string TASK_PLAY_TIME = "TASK_PLAY_TIME";
    public const string TASK_REFRESH_TIME_STAMP = "TASK_REFRESH_TIME_STAMP";
    public const string TASK_TODAY_SIGN = "TASK_TODAY_SIGN";
    public const string TASK_SIGN_REWARD_LEVEL = "TASK_SIGN_REWARD_LEVEL";
    public const string TASK_CATEGORY_ID = "TASK_CATEGORY_ID";
    public const string TASK_ID = "TASK_ID";


    // * 计算用变量
    public const string FIRST_OPEN_RANKING_LIST = "FIRST_OPEN_RANKING_LIST";
    /// <summary>
    /// This is the last entry of AVAILABLE_VALUES; C# array initializers allow the trailing comma
    /// after it there.
    /// </summary>
    public const string SCORE_WORLD_BONUS = "SCORE_WORLD_BONUS";

    // * 日志数据
    public const string RalmetorUDID = "RalmetorUDID";
    public const string RalmetorAccountID = "RalmetorAccountID";
    /// <summary>
    /// The key text is "DeviceModel", which differs from the identifier.
    /// </summary>
    public const string DevideModel = "DeviceModel";
    public const string ActivationTimeStamp = "ActivationTimeStamp";
    public const string LoginTimeStamp = "LoginTimeStamp";
    public const string LastLogTimeStamp = "LastLogTimeStamp";
    public const string LogoutTimeStamp = "LogoutTimeStamp"; 
    public const string CoinSum = "CoinSum";
  
    public const string ActivationCode = "ActivationCode";

    /// <summary>
    /// MaxCombo is a separate key from COMBO, and neither is listed in AVAILABLE_VALUES.
    /// </summary>
    public const string MaxCombo = "MaxCombo";

    public const string HaveNewMaxScore = "HaveNewMaxScore";
    public const string NewMaxScoreLogInfo = "NewMaxScoreLogInfo";
    public const string TaskLogInfo = "TaskLogInfo";
    public const string LevelBeginTime = "LevelBeginTime";
    public const string LevelLogInfo = "LevelLogInfo";
    public const string GoldChangeLogInfo = "GoldChangeLogInfo";
     public const string ItemChangeLogInfo = "ItemChangeLogInfo";
    public const string PrepaidLogInfo = "PrepaidLogInfo";
    public const string ItemBuyLogInfo = "ItemBuyLogInfo";
    public const string YuanbaoUseLogInfo = "YuanbaoUseLogInfo";
    public const string YuanbaoGainLogInfo = "YuanbaoGainLogInfo";


    // possible values should not be hard coded
    public static string[] AVAILABLE_VALUES = new string[] {
        HEIGHT + "_MaxInGame",
        HEIGHT + "_NewMaxOverall",
        HEIGHT + "_MaxOverall",

        SCORE + "_MaxInGame",
        SCORE + "_NewMaxOverall",
        SCORE + "_MaxOverall",

        BRICKS_IN_TOWER + "_MaxInGame",
        BRICKS_IN_TOWER + "_NewMaxOverall",

        STREAK + "_MaxInGame",
        STREAK + "_NewMaxOverall",

        CHECKPOINTS + "_MaxInGame",
        CHECKPOINTS + "_NewMaxOverall",

        COINS_EARNED + "_MaxInGame",
        COINS_EARNED + "_NewMaxOverall",

        BRICKS_LEFT,
        NEXT_BRICK,
        HEALTH,
        COINS,
        COINS_EARNED,
        //tmp
        Zoom,

        // check VarHelper.STATE_VARIABLES too
        // upgrades
        UPGRADABLE_LONG_BRICKS,
        UPGRADABLE_MINI_BASE,
        UPGRADABLE_STABILIZE,
        UPGRADABLE_GOLDEN_BRICKS,
		// keep alphabetic order

        // enemy reputation
        ENEMY + "", //be careful its a prefix
        ENEMY_ICE,
        ENEMY_INVISIBLE,
        ENEMY_LARGE,
        ENEMY_OBSTACLE,
        ENEMY_SMALL,
        ENEMY_SPEED_UP,
        ENEMY_TILT,

        TOWER_LEVEL,


        PROHIBITED_IN_GAME_EVENT_NAME,
        ADDITIONAL_POWERUP_SLOTS,
        POWERUPS_VISIBLE,
        POWERUP_AT_START,
        "MUSIC_ON",
        "SFX_ON",

        LIKED_ON_FACEBOOK,
        FOLLOWED_ON_TWITER,
        "RateUs",
        MANA,

        NEW_SCORE,
        NEW_SCORE_IN_GAME,
        COIN_PROGRESS_FOR_REWARD_STAGE,

        DIAMOND,

        // * 购买道具的项
        ITEM_NEW_PLAYER_PRESENT,     // 新手礼包
        ITEM_DOUBLE_COIN,            // 金币加倍
        ITEM_MORE_SCORE,             // 得分加倍
        ITEM_BEGIN_DASH,
        ITEM_RAGE_POTION,            // 疯狂药剂
        SKILL_LIMIT_DASH,            // 扫荡
        
        ITEM_COIN_0,
        ITEM_COIN_1,
        ITEM_COIN_2,
        ITEM_COIN_3,
        ITEM_DIAMOND_0,
        ITEM_DIAMOND_1,
        ITEM_DIAMOND_2,
        ITEM_DIAMOND_3,
        // * 客服面具，衣服和帽子唯一ID

        // 兑换试用妖杖
        STAFF_DEFAULT_,
        STAFF_IVORY_,
        STAFF_EYE_OF_THE_FROG_,

        // 问答兑换
        STAFF_MAGICIAN_,
        STAFF_OF_THE_FLASH_,

        // 礼包兑换
        STAFF_CANDY_CANE_,

        // 解锁怪物兑换
        STAFF_FEATHERED_,
        STAFF_BLIND_MANS_STICK_,

        // 疯狂药剂兑换
        STAFF_LARGE_,

        // 满游戏币兑换试用搞怪装备
        MASK_DEFAULT_,
        MASK_FEMALE_,
        MASK_DUTCH_,
        MASK_PRO_,
        MASK_SMOKING_,

        // 解锁新妖怪兑换
        MASK_LEPRECHAUN_,

        // 满金币兑换
        HAT_NONE_,
        HAT_FEMALE_,
        HAT_DUTCH_,
        HAT_POINTY_ORANGE_,
        HAT_PRO_,
        HAT_SMOKING_,

        // 解锁新妖怪兑换
        HAT_LEPRECHAUN_,

        // 满分兑换试用搞怪衣服
        OUTFIT_DEFAULT_,
        OUTFIT_FEMALE_,
        OUTFIT_DUTCH_,
        OUTFIT_PRO_,
        OUTFIT_SMOKING_,

        // 解锁新妖怪兑换
        OUTFIT_LEPRECHAUN_,

        SCORE_WORLD_BONUS,
    };

}
