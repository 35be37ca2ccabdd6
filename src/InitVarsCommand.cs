/*
 * Builds the game's named-variable store at startup. Execute makes one long flat run of
 * RegisterVar calls on the VarManager singleton, and each call pairs a string key with a typed
 * starting value wrapped in VarData<T>. Two starting values are read from the SettingsManager
 * singleton, so that singleton must be ready before Execute runs. Partway through,
 * LanguageManager.InitVars is called, which splits the registrations into a group before it and a
 * group after it. Keys are plain string literals, so code that uses a var must match both the
 * key's spelling and the type it is registered with here.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Command that keeps no state of its own; all its work happens in Execute, which only forwards
/// values to singletons.
/// </summary>
public class InitVarsCommand : AbstractCommand
{
	/// <summary>
	/// Passes null for both AbstractCommand constructor arguments; nothing in this class reads base
	/// members afterwards.
	/// </summary>
	public InitVarsCommand() : base (null, null)
	{
	}
	
	/// <summary>
	/// Registers the vars in source order. On each line the T of RegisterVar&lt;T&gt; matches the T
	/// of VarData&lt;T&gt;, and that pairing fixes the type the key is registered with, so changing
	/// a key from int to float here changes how it is stored. Nothing here checks whether a key
	/// already exists; VarManager decides what a second registration of the same key does.
	/// </summary>
	public override void Execute()
	{
		// (float)0 and 0f give the same value. Every float var here starts at 0 except two:
		// EnemyLastHeight, taken from settings, and SCORE_WORLD_BONUS, which starts at 1.0.
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("Height", (float)0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Score", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("BricksInTower", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TinyBricksInTower", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LargeBricksInTower", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("GoldenBricksInTower", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TinyBricksPlaced", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LargeBricksPlaced", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("GoldenBricksPlaced", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Streak", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Checkpoints", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinsEarned", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinsEarnedForLevelUp", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinsEarnedInCheckpoins", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinsSpent", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinsPurchased", 0));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("CheckpointHeight", (float)0));
		// Starts at -1 instead of 0. Other int vars here that start below zero are
		// UpgradableLongBricks, UpgradableStabilize, UpgradableMiniBase, UpgradableGoldenBricks,
		// SkillLimitDash, TASK_CATEGORY_ID, TASK_ID and the non-default STAFF_ keys.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MaxPowerupLevelUsed", -1));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("TimePlayed", (float)0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("DroppedBricks", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("DiscaredBricks", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("SpawnedBricks", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Rotates", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("BricksLeft", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("NextBrick", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TowerLevel", 0));
		// Seeded from SettingsManager.wizardStartHeight as it is when this line runs; the float is
		// copied, so a later change to that setting does not reach this var unless something sets
		// it again.
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("EnemyLastHeight", Singleton<SettingsManager>.Instance.wizardStartHeight));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("CameraHeight", (float)0));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("CameraOffset", (float)0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("GOLDEN_MULTIPLIER", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("BrickWorth", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("IceBricksTurnedGold", 0));
		// Starts with the key WORLD_1, the same name that InitWardrobeCommand uses for the first
		// of its WORLD_1 to WORLD_5 objective targets.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedWorld", "WORLD_1"));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("BricksEarned", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("GamesPlayed", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MissionsCompleted", 0));
		
		// Zoom, Health, Mana and MaxHealth all start at 0 here; only MaxMana in this group takes a
		// value from settings.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Zoom", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Health", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Mana", 0));
		// Second value drawn from SettingsManager (startMana). Like EnemyLastHeight, it is fixed
		// at whatever that setting holds when this line runs, while Mana itself still starts at 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MaxMana", Singleton<SettingsManager>.Instance.startMana));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ManaUsed", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UndoUsed", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Coins", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HeadStart", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("AdditionalHealth", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MaxHealth", 0));
		// Speed and force values in this group are floats starting at 0f, unlike the int counters
		// around them.
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("DropSpeedSpeedUp", 0f));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("BrickDropSpeed", 0f));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("WindForce", 0f));

		// Enemy start height and increase bounds are registered as int, although EnemyLastHeight
		// above is a float.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("EnemyStartHeight", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("EnemyHeightIncreaseMin", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("EnemyHeightIncreaseMax", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("EnemyBaseLevel", 0));

		// UpgradableLongBricks, UpgradableStabilize, UpgradableMiniBase and UpgradableGoldenBricks
		// start at -1, while UpgradableHealth and UpgradableMana start at 0, so the two subgroups
		// do not share one starting value.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableLongBricks", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableStabilize", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableMiniBase", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableGoldenBricks", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableHealth", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("UpgradableMana", 0));
		
		// The three INSTANT_EXTRA_ keys start at 1, not 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("INSTANT_EXTRA_COINS", 1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("INSTANT_EXTRA_MANA", 1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("INSTANT_EXTRA_HEALTH", 1));
		
		// Registered as int with value 1, not as bool like the true/false flags further down, so
		// they are read and written as ints.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MoveHorizontallyAllowed", 1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("RotationAllowed", 1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MoveDownAllowed", 1));
		
		// MissionLevel starts at 1, while the three ActiveMission slots start as empty strings.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MissionLevel", 1));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ActiveMission1", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ActiveMission2", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ActiveMission3", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TotalMissionValue", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TotalLevelValue", 0));
		// SelectedHouse and the four Selected wardrobe strings below start empty, not with the
		// name of a default item.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedHouse", string.Empty));
		
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedOutfit", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedHat", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedMask", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SelectedStaff", string.Empty));
		
		// Progress counters in this block are all ints starting at 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("PowerupsAcquired", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("PowerupsUpgraded", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("PowerupsUpgradedToMax", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TowersShared", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ObstaclesHit", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("RoofsOnMiniBases", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Enemy_End", 0));
		
		// String var that starts empty like the other name-holding strings here.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ProhibitedInGameEventName", string.Empty));
		
		// Powerup state mixes types: an int slot count, two bools starting false and a float
		// factor starting at 0f.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("AdditionalPowerupSlot", 0));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("PowerupsVisible", false));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("PowerupAtStart", false));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("PowerUpBrickWaitReductionFactor", 0f));
		
		// PHYSICS_PAUSED starts false and FLOATING_SPEED starts at 0f.
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("PHYSICS_PAUSED", false));
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("FLOATING_SPEED", 0f));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("LikedOnFacebook", false));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("FollowedOnTwitter", false));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("LastBoughtPowerUp", string.Empty));
		
		// Bool flags from here through AUTHENTICATION_CANCELLED start false; HIGH_QUALITY is the
		// exception and starts true.
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("PURCHASED_IAP", false));
		
		// RESTORED_SAVE_DATA starts false; InitWardrobeCommand builds an objective target that
		// compares this key with EQUAL against true.
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("RESTORED_SAVE_DATA", false));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("RESTORED_SAVE_DATA_WORLD_UNLOCK", string.Empty));
		
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("QUALITY_POPUP_SHOWN", false));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("NOT_GENUINE_POPUP_SHOWN", false));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("AUTHENTICATION_CANCELLED", false));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("HIGH_QUALITY", true));
		// Runs after HIGH_QUALITY is registered and before the URL and reward vars. Moving this
		// call changes which of this file's keys already exist when LanguageManager.InitVars runs.
		Singleton<LanguageManager>.Instance.InitVars();
		
		// Unlike most string vars here, these three start with fixed text instead of string.Empty.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("LikedOnFacebookUrl", "https://www.facebook.com/examplestudio"));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("FollowedOnTwitterUrl", "https://twitter.com/examplestudio"));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("RateUsUrl", "https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?type=Purple+Software&id={APP_ID}&mt=8&o=i"));
		
		//RegisterVar
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("COIN_PROGRESS_FOR_REWARD_STAGE", 0));
		// ENERGY_FOR_REWARD_STAGE is a float, while COIN_PROGRESS_FOR_REWARD_STAGE just above it
		// is an int.
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("ENERGY_FOR_REWARD_STAGE", 0f));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("ENERGY_CONSUME", false));
		
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("NEW_SCORE_IN_GAME", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("NEW_SCORE", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("COMBO", 0));
		// VITALITY starts at 5. DEC_VITALITY_TIME, registered next, is a string rather than a
		// number and starts empty.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("VITALITY", 5));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("DEC_VITALITY_TIME", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("Diamond", 0));
		
		// Item counts start at 0, while SkillLimitDash just after them starts at -1.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ItemNewPlayerPresent", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ItemDoubleCoin", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ItemMoreScore", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ItemBeginDash", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ItemRagePotion", 0));
		
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("SkillLimitDash", -1));
		
		// STAFF_DEFAULT_ starts at 2 and every other STAFF_ key at -1. In the MASK_, HAT_ and
		// OUTFIT_ groups below, the default key starts at 2 and the rest at 0, so the four groups
		// do not share one starting value for non-default entries.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_DEFAULT_", 2));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_IVORY_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_EYE_OF_THE_FROG_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_MAGICIAN_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_OF_THE_FLASH_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_CANDY_CANE_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_FEATHERED_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_BLIND_MANS_STICK_", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("STAFF_LARGE_", -1));
		
		// MASK_, HAT_ and OUTFIT_ keys are the item names registered in InitWardrobeCommand with
		// an underscore added, for example MASK_PRO becomes MASK_PRO_.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_DEFAULT_", 2));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_FEMALE_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_DUTCH_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_PRO_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_SMOKING_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MASK_LEPRECHAUN_", 0));

		// NONE_ matches the hat registered as NONE in InitWardrobeCommand; like the default mask,
		// staff and outfit keys, it starts at 2.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("NONE_", 2));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_FEMALE_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_DUTCH_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_POINTY_ORANGE_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_PRO_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_SMOKING_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("HAT_LEPRECHAUN_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_DEFAULT_", 2));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_FEMALE_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_DUTCH_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_PRO_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_SMOKING_", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OUTFIT_LEPRECHAUN_", 0));
		// ShopTabIndex starts at 1 and FigureShopTabIndex at 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ShopTabIndex", 1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("FigureShopTabIndex", 0));
		
		// Identity strings start empty.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("UUID", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("NICKNAME", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("RANK_PHOTO", string.Empty));
		
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("RalmetorUDID", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("RalmetorAccountID", string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("DeviceModel", string.Empty));

		// Timestamps are 32-bit ints starting at 0, so they cannot hold a value above
		// 2,147,483,647.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("ActivationTimeStamp", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LoginTimeStamp", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LastLogTimeStamp", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LogoutTimeStamp", 0));
		
		// CoinSum is a separate int from Coins, and both start at 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CoinSum", 0));
		
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ActivationCode", string.Empty));
		
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("MaxCombo", 0));
		
		// NEED_DIAMOND_IN_GAME starts at 1 and FIRST_OPEN_RANKING_LIST starts true.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("NEED_DIAMOND_IN_GAME", 1));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("FIRST_OPEN_RANKING_LIST", true));
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("TASK_TODAY_SIGN", false));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TASK_SIGN_REWARD_LEVEL", 0));
		// TASK_PLAY_TIME starts at 3, and the two task ids below start at -1, not 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TASK_PLAY_TIME", 3));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TASK_REFRESH_TIME_STAMP", 0));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TASK_CATEGORY_ID", -1));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("TASK_ID", -1));
		// The only float here that starts at a nonzero constant, 1.0.
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>("SCORE_WORLD_BONUS", 1.0f));

		// One of the three bool vars in this file that start true, with HIGH_QUALITY and
		// FIRST_OPEN_RANKING_LIST.
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("needDecrypt", true));
		
		//log
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>("HaveNewMaxScore", false));
		// Log strings start empty; LevelBeginTime below is an int starting at 0.
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("NewMaxScoreLogInfo",string.Empty));

		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("TaskLogInfo",string.Empty));

		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LevelBeginTime",0));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("LevelLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("GoldChangeLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ItemChangeLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("PrepaidLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("ItemBuyLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("YuanbaoUseLogInfo",string.Empty));
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("YuanbaoGainLogInfo",string.Empty));
	}
}
