/// <summary>
/// Declares every statistic that StatisticsManager tracks. It uses three kinds of registration:
/// continuous variables, event counters, and event counters keyed by a data name. Several data
/// counters share one event, such as POWERUP_USED, INGAME_EVENT_STARTED and MENU_OPENED. Their
/// names are what separate them, and they match strings used elsewhere, such as the Upgradable save
/// keys and the enemy names in InitStaffsCommand. The run ends by linking Height to Score with a
/// factor from SettingsManager.
/// </summary>
public class InitStatisticsCommand : AbstractCommand
{
    public InitStatisticsCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        // Only Height, Score and CoinsEarned set the first flag to true among the continuous
        // variables. Every continuous registration leaves the second flag false.
        StatisticsManager.Instance.RegisterContinousVar("Height", true, false);
        StatisticsManager.Instance.RegisterContinousVar("Score", true, false);
        StatisticsManager.Instance.RegisterContinousVar("BricksInTower", false, false);
        StatisticsManager.Instance.RegisterContinousVar("TinyBricksInTower", false, false);
        StatisticsManager.Instance.RegisterContinousVar("LargeBricksInTower", false, false);
        StatisticsManager.Instance.RegisterContinousVar("GoldenBricksInTower", false, false);
        StatisticsManager.Instance.RegisterContinousVar("TinyBricksPlaced", false, false);
        StatisticsManager.Instance.RegisterContinousVar("LargeBricksPlaced", false, false);
        StatisticsManager.Instance.RegisterContinousVar("GoldenBricksPlaced", false, false);
        StatisticsManager.Instance.RegisterContinousVar("Streak", false, false);
        StatisticsManager.Instance.RegisterContinousVar("Checkpoints", false, false);
        StatisticsManager.Instance.RegisterContinousVar("CoinsEarned", true, false);
        StatisticsManager.Instance.RegisterContinousVar("TowerLevel", false, false);
        StatisticsManager.Instance.RegisterContinousVar("TimePlayed", false, false);
        StatisticsManager.Instance.RegisterContinousVar("ManaUsed", false, false);
        StatisticsManager.Instance.RegisterContinousVar("UndoUsed", false, false);
        StatisticsManager.Instance.RegisterContinousVar("BrickWorth", false, false);
        StatisticsManager.Instance.RegisterContinousVar("IceBricksTurnedGold", false, false);
        // Each count variable is bound to one event type, and the events come from GameEvent,
        // MissionEvent and MenuEvent. DiscaredBricks is the key exactly as spelled and must be
        // looked up with that spelling.
        StatisticsManager.Instance.RegisterCountVar("Rotates", GameEvent.ROTATE, false, false);
        StatisticsManager.Instance.RegisterCountVar("DroppedBricks", GameEvent.BRICK_DROPPED, false, false);
        StatisticsManager.Instance.RegisterCountVar("DiscaredBricks", GameEvent.BRICK_DISCARDED, false, false);
        StatisticsManager.Instance.RegisterCountVar("SpawnedBricks", GameEvent.BRICK_SPAWNED, false, false);
        // GamesPlayed counts GameEvent.ROOF_PLACED, not a game-start event. It is the only
        // registration in this method with both flags true.
        StatisticsManager.Instance.RegisterCountVar("GamesPlayed", GameEvent.ROOF_PLACED, true, true);
        StatisticsManager.Instance.RegisterCountVar("MissionsCompleted", MissionEvent.COMPLETED, false, false);
        StatisticsManager.Instance.RegisterCountVar("PowerupsAcquired", GameEvent.POWERUP_ACQUIRED, false, false);
        StatisticsManager.Instance.RegisterCountVar("PowerupsUpgraded", GameEvent.POWERUP_UPGRADED, false, false);
        StatisticsManager.Instance.RegisterCountVar("PowerupsUpgradedToMax", GameEvent.POWERUP_UPGRADED_TO_MAX, false, false);
        // TowersShared is the only plain count variable besides GamesPlayed whose first flag is
        // true.
        StatisticsManager.Instance.RegisterCountVar("TowersShared", MenuEvent.SHARE_TOWER, true, false);
        StatisticsManager.Instance.RegisterCountVar("ObstaclesHit", GameEvent.OBSTACLE_HIT, false, false);
        // Seven data counters share POWERUP_USED. The four Upgradable names match save keys in
        // InitSaveDataCommand, and UpgradableStabilize alone sets its first flag.
        StatisticsManager.Instance.RegisterCountDataVar("UpgradableMiniBase", GameEvent.POWERUP_USED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("UpgradableLongBricks", GameEvent.POWERUP_USED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("UpgradableStabilize", GameEvent.POWERUP_USED, true, false);
        StatisticsManager.Instance.RegisterCountDataVar("UpgradableGoldenBricks", GameEvent.POWERUP_USED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("INSTANT_EXTRA_COINS", GameEvent.POWERUP_USED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("INSTANT_EXTRA_MANA", GameEvent.POWERUP_USED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("INSTANT_EXTRA_HEALTH", GameEvent.POWERUP_USED, false, false);
        // These six data counters share INGAME_EVENT_STARTED. Five of the names are the enemy
        // events that the regular staffs in InitStaffsCommand are built with.
        StatisticsManager.Instance.RegisterCountDataVar("EnemyIce", GameEvent.INGAME_EVENT_STARTED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyInvisible", GameEvent.INGAME_EVENT_STARTED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyLarge", GameEvent.INGAME_EVENT_STARTED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyObstacle", GameEvent.INGAME_EVENT_STARTED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemySpeedUp", GameEvent.INGAME_EVENT_STARTED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyTilt", GameEvent.INGAME_EVENT_STARTED, false, false);
        // Enemy_End is a plain counter on INGAME_EVENT_ENDED, so it is registered with
        // RegisterCountVar rather than as a data counter. The per-enemy _End counters below it
        // share that same event.
        StatisticsManager.Instance.RegisterCountVar("Enemy_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyIce_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyInvisible_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyLarge_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyObstacle_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemySpeedUp_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("EnemyTilt_End", GameEvent.INGAME_EVENT_ENDED, false, false);
        // Each menu name is registered as a data counter on MenuEvent.MENU_OPENED. Names such as
        // DranoTro are keys as written.
        StatisticsManager.Instance.RegisterCountDataVar("Main", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Magic", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Houses", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Outfits", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Wands", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("CoinsMenu", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("InsufficientCoins", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Missions", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Stats", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("Gamecenter", MenuEvent.MENU_OPENED, false, false);
        StatisticsManager.Instance.RegisterCountDataVar("DranoTro", MenuEvent.MENU_OPENED, false, false);
        // Runs after Height and Score are both registered near the top of the method. The factor
        // is read from SettingsManager each time Execute runs rather than being fixed here.
        StatisticsManager.Instance.RegisterVarMultiplier("Height", "Score", SettingsManager.Instance.heightToScoreFactor);
    }
}
