/// <summary>
/// initialize achievements
/// </summary>
public class InitAchievementsCommand : AbstractCommand
{
	public InitAchievementsCommand() : base(null, null) { }

	public override void Execute()
	{
		// abort if we're not using achievements
		if (!Singleton<SettingsManager>.Instance.useAchievements)
		{
			// Reports FAILED and returns before touching the achievement manager when achievements
			// are disabled in settings.
			_CommandDone(FAILED, null);
			return;
		}
		// A missing manager or implementation skips all registration but still reaches SUCCESS
		// below.
		if (Singleton<AchievementManager>.exists && Singleton<AchievementManager>.Instance.achievementManagerImplementation != null)
		{
			// Reparents the implementation under the manager's transform, then initializes the
			// manager; registration follows both.
			Singleton<AchievementManager>.Instance.achievementManagerImplementation.transform.parent = Singleton<AchievementManager>.Instance.transform;
            Singleton<AchievementManager>.Instance.Initialize();
            
            _RegisterAchievements();
            // Ten world achievements: level target 1 is worth 75 points and level target 2 is
            // worth 125, for worlds 1 through 5.
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_1_1", "WORLD_1", 1, 75);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_2_1", "WORLD_2", 1, 75);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_3_1", "WORLD_3", 1, 75);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_4_1", "WORLD_4", 1, 75);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_5_1", "WORLD_5", 1, 75);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_1_2", "WORLD_1", 2, 125);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_2_2", "WORLD_2", 2, 125);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_3_2", "WORLD_3", 2, 125);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_4_2", "WORLD_4", 2, 125);
            _RegisterWorldLevelAchievement("COMPLETE_WORLD_5_2", "WORLD_5", 2, 125);

            // Progress is loaded only after every achievement above is registered.
            Singleton<AchievementManager>.Instance.LoadProgress();
		}		

        _CommandDone(SUCCESS, null);
    }

    /// <summary>
    /// Registers the non-world achievements without a points argument, each with one or more
    /// objective targets.
    /// </summary>
    private void _RegisterAchievements()
    {
		Singleton<AchievementManager>.Instance.RegisterAchievement("HEIGHT_500_METER", 
            new ObjectiveTarget[] 
            { 
                new ObjectiveVarTarget("Score_MaxOverall", 500, ComparisonType.GREATER_THAN_OR_EQUAL) 
            });

		Singleton<AchievementManager>.Instance.RegisterAchievement("GAMES_PLAYED_99", 
            new ObjectiveTarget[] 
            { 
                new ObjectiveVarTarget("GamesPlayed_Total", 99, ComparisonType.GREATER_THAN_OR_EQUAL) 
            });

		// Combines a minimum of 99 on BricksInTower with DroppedBricks and DiscaredBricks both
		// equal to 0, all passed the extra arguments false, an empty string and
		// ValueDirection.FREE.
		Singleton<AchievementManager>.Instance.RegisterAchievement("TOWER_99_BRICKS_NO_DROPS", 
            new ObjectiveTarget[] 
            { 	
                new ObjectiveVarTarget("BricksInTower", 99, ComparisonType.GREATER_THAN_OR_EQUAL, false, string.Empty, ValueDirection.FREE),
                new ObjectiveVarTarget("DroppedBricks", 0, ComparisonType.EQUAL, false, string.Empty, ValueDirection.FREE),
			    new ObjectiveVarTarget("DiscaredBricks", 0, ComparisonType.EQUAL, false, string.Empty, ValueDirection.FREE)
            });

		Singleton<AchievementManager>.Instance.RegisterAchievement("LARGE_RUBY_BRICK", new ObjectiveTarget[] { new ObjectiveLargeRubyBrick() });
        
		// Four upgrade variables, each needing at least 3.
		Singleton<AchievementManager>.Instance.RegisterAchievement("MAX_POWERUPS", 
            new ObjectiveTarget[] 
            { 	
                new ObjectiveVarTarget("UpgradableGoldenBricks", 3, ComparisonType.GREATER_THAN_OR_EQUAL), 
			    new ObjectiveVarTarget("UpgradableMiniBase", 3, ComparisonType.GREATER_THAN_OR_EQUAL),
			    new ObjectiveVarTarget("UpgradableStabilize", 3, ComparisonType.GREATER_THAN_OR_EQUAL),
			    new ObjectiveVarTarget("UpgradableLongBricks", 3, ComparisonType.GREATER_THAN_OR_EQUAL)
            });

		// Uses string targets: each selected outfit, hat and mask variable is compared for
		// equality with its named item.
		Singleton<AchievementManager>.Instance.RegisterAchievement("SMOKING_WARDROBE", new ObjectiveTarget[]
		{ 
            new ObjectiveStringVarTarget("SelectedOutfit", "OUTFIT_SMOKING", ComparisonType.EQUAL),
			new ObjectiveStringVarTarget("SelectedHat", "HAT_SMOKING", ComparisonType.EQUAL),
			new ObjectiveStringVarTarget("SelectedMask", "MASK_SMOKING", ComparisonType.EQUAL)
		});
		
		// Compares CoinsSpent against 25000 with greater-than-or-equal.
		Singleton<AchievementManager>.Instance.RegisterAchievement("SPENT_25000_COINS", 
            new ObjectiveTarget[] 
            { 
                new ObjectiveVarTarget("CoinsSpent", 25000, ComparisonType.GREATER_THAN_OR_EQUAL) 
            });
    }

    /// <summary>
    /// Builds one objective that compares the variable named by worldId for equality with
    /// worldLevelTarget, e.g. WORLD_3 equal to 2 for COMPLETE_WORLD_3_2, and passes pointsValue to
    /// registration.
    /// </summary>
    private void _RegisterWorldLevelAchievement(string achievementId, string worldId, int worldLevelTarget, int pointsValue)
    {
		Singleton<AchievementManager>.Instance.RegisterAchievement(achievementId, 
            new ObjectiveTarget[] 
            { 
                new ObjectiveVarTarget(worldId, worldLevelTarget, ComparisonType.EQUAL) 
            }, pointsValue);
    }
}
