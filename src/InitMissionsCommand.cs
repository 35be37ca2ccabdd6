/*
 * Builds one Mission array per world, WORLD_1 to WORLD_5, registers each as a MissionSet with
 * MissionManager, and only then calls MissionManager.Init. Targets come from three helpers:
 * _AtLeast for a var reaching a threshold, _Total for a threshold counted from hand-out, and _None
 * for a var that must stay below 1. A mission may list several targets, such as a checkpoint count
 * plus two _None conditions. The third argument marks master missions: each world has five, placed
 * after 5, 7, 9, 9 and 10 plain ones. A null language name leaves a mission without one of the
 * shared MissionLanguageName texts.
 */
using System.Collections.Generic;

/// <summary>
/// Registers each world's missions: as many plain missions as the world's first level is worth
/// and as many master missions as its second, each worth one brick. Heights are in score metres
/// counted from the ground, so none is met by the house (64) or, among the first missions, by the
/// brick a tutorial lays on it (100);
/// "in game" vars count one round, "_Total" vars count from when the mission is handed out.
/// </summary>
public class InitMissionsCommand : AbstractCommand {
	public InitMissionsCommand() : base(null, null) {
	}

	/// <summary>
	/// Within each array, plain missions come first and master missions follow, and that array
	/// order is the order handed to MissionSet.
	/// </summary>
	public override void Execute() {
		// Example: REACH_CHECKPOINT_NO_DROP_LEVEL01 needs Checkpoints of at least 1 while
		// DroppedBricks stays below 1, so one dropped brick in the round fails it even if a
		// checkpoint follows.
		_RegisterMissionSet("WORLD_1", new Mission[] {
			_Mission(MissionName.REACH_HEIGHT_LEVEL01, MissionLanguageName.REACH_HEIGHT, false, _AtLeast("Score", 150)),
			_Mission(MissionName.REACH_CHECKPOINT_LEVEL01, MissionLanguageName.REACH_CHECKPOINT, false, _AtLeast("Checkpoints", 1)),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICKS_LEVEL01, MissionLanguageName.BUILD_TOWER_WITH_BRICKS, false, _AtLeast("BricksInTower", 10)),
			_Mission(MissionName.EARN_COINS_IN_GAME_LEVEL01, MissionLanguageName.EARN_COINS_IN_GAME, false, _AtLeast("CoinsEarned", 50)),
			_Mission(MissionName.PLAY_TOTAL_GAMES_LEVEL01, null, false, _Total("GamesPlayed_Total", 5)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL02, MissionLanguageName.REACH_HEIGHT, true, _AtLeast("Score", 200)),
			_Mission(MissionName.REACH_CHECKPOINT_NO_DROP_LEVEL01, MissionLanguageName.REACH_CHECKPOINT_NO_DROP, true, _AtLeast("Checkpoints", 1), _None("DroppedBricks")),
			_Mission(MissionName.REACH_HEIGHT_NO_ROTATE_LEVEL01, MissionLanguageName.REACH_HEIGHT_NO_ROTATE, true, _AtLeast("Score", 100), _None("Rotates")),
			_Mission(MissionName.EARN_COINS_TOTAL_LEVEL01, MissionLanguageName.EARN_COINS_TOTAL, true, _Total("CoinsEarned_Total", 500)),
			_Mission(MissionName.SURVIVE_ENEMIES_LEVEL01, MissionLanguageName.SURVIVE_ENEMIES, true, _AtLeast("Enemy_End", 1))
		});
		// UpgradableStabilize_Count counts one round and its _Total twin counts from hand-out, so
		// 2 petrify casts in one game meet the plain mission, while 5 spread over several games
		// meet the master one.
		_RegisterMissionSet("WORLD_2", new Mission[] {
			_Mission(MissionName.USE_PETRIFY_SPELLS_IN_GAME, null, false, _AtLeast("UpgradableStabilize_Count", 2)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL03, MissionLanguageName.REACH_HEIGHT, false, _AtLeast("Score", 250)),
			_Mission(MissionName.BUILD_DISTANCE_TOTAL_LEVEL02, MissionLanguageName.BUILD_DISTANCE_TOTAL, false, _Total("Score_Total", 1000)),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICKS_LEVEL02, MissionLanguageName.BUILD_TOWER_WITH_BRICKS, false, _AtLeast("BricksInTower", 20)),
			_Mission(MissionName.EARN_COINS_IN_GAME_LEVEL02, MissionLanguageName.EARN_COINS_IN_GAME, false, _AtLeast("CoinsEarned", 100)),
			_Mission(MissionName.SURVIVE_ENEMIES_LEVEL02, MissionLanguageName.SURVIVE_ENEMIES, false, _AtLeast("Enemy_End", 2)),
			_Mission(MissionName.USE_SPELLS_IN_GAME_LEVEL02, null, false, _AtLeast("ManaUsed", 3)),
			_Mission(MissionName.USE_5_PETRIFY_SPELLS_TOTAL, null, true, _Total("UpgradableStabilize_Count_Total", 5)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL04, MissionLanguageName.REACH_HEIGHT, true, _AtLeast("Score", 300)),
			_Mission(MissionName.REACH_CHECKPOINT_NO_DROP_LEVEL02, MissionLanguageName.REACH_CHECKPOINT_NO_DROP, true, _AtLeast("Checkpoints", 2), _None("DroppedBricks")),
			_Mission(MissionName.REACH_HEIGHT_NO_ROTATE_LEVEL02, MissionLanguageName.REACH_HEIGHT_NO_ROTATE, true, _AtLeast("Score", 150), _None("Rotates")),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL01, MissionLanguageName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT, true, _AtLeast("BricksInTower", 10), _None("Checkpoints"))
		});
		// EQUIP_A_HAT is built directly as a StringVarMissionTarget on SelectedHat with one hat
		// name, not through the numeric helpers; REACH_CHECKPOINT_NO_MANA_LEVEL01 needs one
		// checkpoint with both ManaUsed and UndoUsed still below 1.
		_RegisterMissionSet("WORLD_3", new Mission[] {
			_Mission(MissionName.BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL01, MissionLanguageName.BUILD_TOWER_WITH_GOLDEN_BRICKS, false, _AtLeast("GoldenBricksInTower", 3)),
			_Mission(MissionName.CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL01, null, false, _AtLeast("IceBricksTurnedGold", 3)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL05, MissionLanguageName.REACH_HEIGHT, false, _AtLeast("Score", 350)),
			_Mission(MissionName.REACH_CHECKPOINT_LEVEL03, MissionLanguageName.REACH_CHECKPOINT, false, _AtLeast("Checkpoints", 3)),
			_Mission(MissionName.BUILD_DISTANCE_TOTAL_LEVEL03, MissionLanguageName.BUILD_DISTANCE_TOTAL, false, _Total("Score_Total", 2500)),
			_Mission(MissionName.EARN_COINS_TOTAL_LEVEL02, MissionLanguageName.EARN_COINS_TOTAL, false, _Total("CoinsEarned_Total", 2000)),
			_Mission(MissionName.REACH_HEIGHT_NO_MAGIC_LEVEL01, MissionLanguageName.REACH_HEIGHT_NO_MAGIC, false, _AtLeast("Score", 200), _None("ManaUsed")),
			_Mission(MissionName.REACH_CHECKPOINT_NO_MANA_LEVEL01, null, false, _AtLeast("Checkpoints", 1), _None("ManaUsed"), _None("UndoUsed")),
			_Mission(MissionName.EQUIP_A_HAT, null, false, new StringVarMissionTarget("SelectedHat", "HAT_POINTY_ORANGE")),
			_Mission(MissionName.BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL02, MissionLanguageName.BUILD_TOWER_WITH_GOLDEN_BRICKS, true, _AtLeast("GoldenBricksInTower", 6)),
			_Mission(MissionName.CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL02, null, true, _AtLeast("IceBricksTurnedGold", 6)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL06, MissionLanguageName.REACH_HEIGHT, true, _AtLeast("Score", 400)),
			_Mission(MissionName.REACH_CHECKPOINT_NO_DROP_LEVEL03, MissionLanguageName.REACH_CHECKPOINT_NO_DROP, true, _AtLeast("Checkpoints", 3), _None("DroppedBricks")),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL03, MissionLanguageName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT, true, _AtLeast("BricksInTower", 15), _None("Checkpoints"))
		});
		// The two USE_MINI_BASES missions differ only in threshold, 2 then 3 on
		// UpgradableMiniBase_Count; USE_UPGRADED_SPELL_LEVEL01 asks for MaxPowerupLevelUsed of 1,
		// and the second step in WORLD_5 asks for 2.
		_RegisterMissionSet("WORLD_4", new Mission[] {
			_Mission(MissionName.USE_MINI_BASES_IN_1_GAME_LEVEL01, MissionLanguageName.USE_MINI_BASES_IN_1_GAME, false, _AtLeast("UpgradableMiniBase_Count", 2)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL07, MissionLanguageName.REACH_HEIGHT, false, _AtLeast("Score", 450)),
			_Mission(MissionName.REACH_CHECKPOINT_LEVEL04, MissionLanguageName.REACH_CHECKPOINT, false, _AtLeast("Checkpoints", 4)),
			_Mission(MissionName.SURVIVE_ENEMIES_LEVEL04, MissionLanguageName.SURVIVE_ENEMIES, false, _AtLeast("Enemy_End", 3)),
			_Mission(MissionName.EARN_COINS_IN_GAME_LEVEL04, MissionLanguageName.EARN_COINS_IN_GAME, false, _AtLeast("CoinsEarned", 200)),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICKS_LEVEL04, MissionLanguageName.BUILD_TOWER_WITH_BRICKS, false, _AtLeast("BricksInTower", 30)),
			_Mission(MissionName.BUILD_TOWER_WITH_LARGE_BRICKS_LEVEL02, null, false, _AtLeast("LargeBricksInTower", 5)),
			_Mission(MissionName.HIT_OBSTACLE_ON_SINGLE_TOWER, null, false, _AtLeast("ObstaclesHit", 1)),
			_Mission(MissionName.SHARE_A_TOWER, null, false, _AtLeast("TowersShared", 1)),
			_Mission(MissionName.USE_MINI_BASES_IN_1_GAME_LEVEL02, MissionLanguageName.USE_MINI_BASES_IN_1_GAME, true, _AtLeast("UpgradableMiniBase_Count", 3)),
			_Mission(MissionName.REACH_HEIGHT_NO_ROTATE_LEVEL03, MissionLanguageName.REACH_HEIGHT_NO_ROTATE, true, _AtLeast("Score", 200), _None("Rotates")),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICKS_NO_MANA_LEVEL01, null, true, _AtLeast("BricksInTower", 30), _None("ManaUsed"), _None("UndoUsed")),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL04, MissionLanguageName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT, true, _AtLeast("BricksInTower", 20), _None("Checkpoints")),
			_Mission(MissionName.USE_UPGRADED_SPELL_LEVEL01, null, true, _AtLeast("MaxPowerupLevelUsed", 1))
		});
		// The only set with four-target missions, two of them:
		// REACH_CHECKPOINT_NO_ROTATE_NO_MANA_LEVEL01 needs Checkpoints of at least 1 while
		// Rotates, ManaUsed and UndoUsed all stay below 1.
		_RegisterMissionSet("WORLD_5", new Mission[] {
			_Mission(MissionName.USE_SHAPE_SHIFTER_IN_1_GAME, null, false, _AtLeast("UpgradableLongBricks_Count", 2)),
			_Mission(MissionName.REACH_HEIGHT_LEVEL08, MissionLanguageName.REACH_HEIGHT, false, _AtLeast("Score", 500)),
			_Mission(MissionName.REACH_CHECKPOINT_LEVEL05, MissionLanguageName.REACH_CHECKPOINT, false, _AtLeast("Checkpoints", 5)),
			_Mission(MissionName.SURVIVE_ENEMIES_LEVEL05, MissionLanguageName.SURVIVE_ENEMIES, false, _AtLeast("Enemy_End", 4)),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICKS_LEVEL06, MissionLanguageName.BUILD_TOWER_WITH_BRICKS, false, _AtLeast("BricksInTower", 40)),
			_Mission(MissionName.REACH_HEIGHT_NO_MAGIC_LEVEL03, MissionLanguageName.REACH_HEIGHT_NO_MAGIC, false, _AtLeast("Score", 300), _None("ManaUsed")),
			_Mission(MissionName.EARN_COINS_IN_GAME_BEFORE_CHECKPOINT, null, false, _AtLeast("CoinsEarned", 100), _None("Checkpoints")),
			_Mission(MissionName.EARN_COINS_WITH_A_SINGLE_BRICK_LEVEL01, null, false, _AtLeast("BrickWorth", 5)),
			_Mission(MissionName.TWO_BIRDS_ONE_STONE, null, false, _AtLeast("ObstaclesHit", 2)),
			_Mission(MissionName.REACH_CHECKPOINT_NO_DROP_LEVEL05, MissionLanguageName.REACH_CHECKPOINT_NO_DROP, false, _AtLeast("Checkpoints", 5), _None("DroppedBricks")),
			_Mission(MissionName.REACH_HEIGHT_LEVEL09, MissionLanguageName.REACH_HEIGHT, true, _AtLeast("Score", 550)),
			_Mission(MissionName.REACH_HEIGHT_NO_ROTATE_LEVEL04, MissionLanguageName.REACH_HEIGHT_NO_ROTATE, true, _AtLeast("Score", 250), _None("Rotates")),
			_Mission(MissionName.REACH_CHECKPOINT_NO_ROTATE_NO_MANA_LEVEL01, null, true, _AtLeast("Checkpoints", 1), _None("Rotates"), _None("ManaUsed"), _None("UndoUsed")),
			_Mission(MissionName.BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_NO_MANA_LEVEL01, null, true, _AtLeast("BricksInTower", 15), _None("Checkpoints"), _None("ManaUsed"), _None("UndoUsed")),
			_Mission(MissionName.USE_UPGRADED_SPELL_LEVEL02, null, true, _AtLeast("MaxPowerupLevelUsed", 2))
		});

		// Runs once, after all five sets are registered.
		Singleton<MissionManager>.Instance.Init();
	}

	private void _RegisterMissionSet(string worldId, Mission[] missions) {
		// The List constructor copies the array's elements, so the set holds its own list.
		Singleton<MissionManager>.Instance.RegisterMissionSet(new MissionSet(worldId, new List<Mission>(missions)));
	}

	/// <summary>
	/// languageName may be null and is passed on unchanged, as are the targets in the order
	/// written.
	/// </summary>
	private Mission _Mission(string id, string languageName, bool isMasterMission, params MissionTarget[] targets) {
		// Mission takes the targets before the master flag, the reverse of this helper's order.
		return new Mission(id, languageName, targets, isMasterMission);
	}

	private MissionTarget _AtLeast(string varName, float target) {
		// No comparison is passed, so VarMissionTarget's default applies; for example, _AtLeast
		// with Score and 150 gives the threshold array {150}.
		return new VarMissionTarget(varName, new float[] { target });
	}

	/// <summary>
	/// Counted from the value when the mission is handed out.
	/// </summary>
	private MissionTarget _Total(string varName, float target) {
		// The comparison is spelled out because the trailing true follows it; with
		// CoinsEarned_Total at 300 when the mission is handed out, it must reach 800 to meet a
		// target of 500.
		return new VarMissionTarget(varName, new float[] { target }, VarMissionTarget.HIGHER_THAN_OR_EQUAL, true);
	}

	/// <summary>
	/// Fails once the var reaches 1 (e.g. no drops) in the round.
	/// </summary>
	private MissionTarget _None(string varName) {
		// LOWER_THAN with threshold 1: the target holds while the var is 0 and breaks at the first
		// rotate, drop, cast or undo counted in the round.
		return new VarMissionTarget(varName, new float[] { 1 }, VarMissionTarget.LOWER_THAN);
	}
}
