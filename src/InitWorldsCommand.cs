/*
 * Registers six worlds with WorldManager, then attaches a leaderboard menu to WORLD_6 and
 * initialises WizardLevelManager. Every world after the first is locked behind the one before it.
 * The WORLD_n ids match the leaderboard and score names the leaderboard commands build. Numeric
 * arguments to World and WorldLevel are passed through as given.
 */
using System.Collections.Generic;

public class InitWorldsCommand : AbstractCommand {
	public InitWorldsCommand() : base(null, null) {
	}

	public override void Execute() {
		List<WorldLevel> worldLevels = new List<WorldLevel>();
		// Each of the first five worlds gets two levels, WORLD_n_1 and WORLD_n_2. A new List
		// replaces the variable before each world, so no list is shared.
		worldLevels.Add(new WorldLevel("WORLD_1_1", 5, 2500, null));
		worldLevels.Add(new WorldLevel("WORLD_1_2", 5, 5000, null));
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_1", "BUNGALOW", worldLevels, null, 1.5f, 1.5f, 26, 6, 9, 0));
		worldLevels = new List<WorldLevel>();
		worldLevels.Add(new WorldLevel("WORLD_2_1", 7, 4000, null));
		worldLevels.Add(new WorldLevel("WORLD_2_2", 5, 7500, null));
		// Unlock condition: the var named after the previous world must be at least 1. So WORLD_2
		// waits on WORLD_1, WORLD_3 on WORLD_2, and so on up to WORLD_6, while WORLD_1 passes null
		// conditions.
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_2", "CASTLE", worldLevels, new ObjectiveTarget[] { new ObjectiveVarTarget("WORLD_1", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }, 2f, 1.5f, 19, 12, 15, 0));
		worldLevels = new List<WorldLevel>();
		worldLevels.Add(new WorldLevel("WORLD_3_1", 9, 6000, null));
		worldLevels.Add(new WorldLevel("WORLD_3_2", 5, 10000, null));
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_3", "POT_OF_GOLD", worldLevels, new ObjectiveTarget[] { new ObjectiveVarTarget("WORLD_2", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }, 2f, 1.5f, 19, 10, 12, 0));
		worldLevels = new List<WorldLevel>();
		worldLevels.Add(new WorldLevel("WORLD_4_1", 9, 8500, null));
		worldLevels.Add(new WorldLevel("WORLD_4_2", 5, 12500, null));
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_4", "RUINS", worldLevels, new ObjectiveTarget[] { new ObjectiveVarTarget("WORLD_3", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }, 2.5f, 1.5f, 19, 8, 10, 0));
		worldLevels = new List<WorldLevel>();
		worldLevels.Add(new WorldLevel("WORLD_5_1", 10, 15000, null));
		worldLevels.Add(new WorldLevel("WORLD_5_2", 5, 25000, null));
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_5", "MINISTRY", worldLevels, new ObjectiveTarget[] { new ObjectiveVarTarget("WORLD_4", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }, 2.5f, 1.5f, 16, 6, 9, 2));
		// WORLD_6 has a null level list.
		Singleton<WorldManager>.Instance.RegisterWorld(new World("WORLD_6", "CLOUD_CASTLE", null, new ObjectiveTarget[] { new ObjectiveVarTarget("WORLD_5", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }, 2.5f, 1.5f, 19, 6, 9, 0));
		MenuGroup objectiveGroup = new MenuGroup("Missions", -1);
		objectiveGroup.AddMenuItem(new MenuDivider("WORLD_6", "RedLargeDivider"));
		objectiveGroup.AddMenuItem(new DataItem("LeaderboardTop"));
		// The leaderboard base id is the same SettingsManager field that the leaderboard commands
		// append to world ids.
		objectiveGroup.AddMenuItem(new WorldLeaderboardItem("WORLD_6", Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "Leaderboard"));
		objectiveGroup.AddMenuItem(new DataItem("LeaderboardBottom"));
		// This group goes to WorldManager under WORLD_6, not to MenuManager.
		Singleton<WorldManager>.Instance.RegisterMenuGroup("WORLD_6", objectiveGroup);
		// The worlds level up as their bricks are earned.
		Singleton<WizardLevelManager>.Instance.Init();
	}
}
