/// <summary>
/// String constants for gold change reasons, each equal to its own name. AVAILABLE_VALUES lists all
/// six in declaration order so callers can enumerate them.
/// </summary>
public class GoldChangeReason {
    public const string BuyItem = "BuyItem";
    public const string LevelReward = "LevelReward";
    public const string TaskReward = "TaskReward";
    public const string SwitchTask = "SwitchTask";
    public const string BuyCoin = "BuyCoin";
    public const string WorldLevelUp = "WorldLevelUp";

    public static string[] AVAILABLE_VALUES = new string[] {
        BuyItem,
        LevelReward,
        TaskReward,
        SwitchTask,
        BuyCoin,
        WorldLevelUp
    };
}
